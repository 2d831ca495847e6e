// Stand-in for DevExpress.Persistent.*, which no registry here serves: the base persistent class
// with its Guid key, and the attribute and namespace that the modules import.
using System;
using DevExpress.Xpo;

namespace DevExpress.Persistent.Base {
    /// <summary>
    /// Marks a class that the application lists in its navigation.
    /// </summary>
    public sealed class DefaultClassOptionsAttribute : Attribute { }
}

namespace DevExpress.Persistent.BaseImpl {
    public enum OidInitializationMode { OnSaving, AfterConstruction }

    public abstract class BaseObject : XPCustomObject {
        protected BaseObject(Session session) : base(session) { }
        /// <summary>
        /// Whether a new object gets its Oid in AfterConstruction or when it is saved.
        /// </summary>
        public static OidInitializationMode OidInitializationMode { get; set; }
        [Key(true)]
        public Guid Oid { get; set; }
        public override void AfterConstruction() {
            base.AfterConstruction();
            if (OidInitializationMode == OidInitializationMode.AfterConstruction) {
                Oid = Guid.NewGuid();
            }
        }
    }
}

namespace DevExpress.Persistent.Validation {
    /// <summary>
    /// Empty: only lets the modules' import resolve.
    /// </summary>
    public interface IRule { }
}
