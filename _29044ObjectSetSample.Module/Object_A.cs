/*
 * Persistent business object that is shown in the default UI through DefaultClassOptions. It holds
 * a name and one reference each to Object_B and Object_C.
 */
using DevExpress.Xpo;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using System;
using Xafari.BC.Data;

namespace _29044ObjectSetSample.Module {
    [DefaultClassOptions]
    public class Object_A : BaseObject {
        public Object_A(Session session) : base(session) { }

        private String __name;
        public String Name {
            get { return __name; }
            set { SetPropertyValue("Name", ref __name, value); }
        }

        /// <summary>
        /// The value is kept by the base class's property storage under the member name, not in a
        /// field.
        /// </summary>
        public Object_B Object_B {
            get { return GetPropertyValue<Object_B>(nameof(Object_B)); }
            set { SetPropertyValue(nameof(Object_B), value); }
        }

        public Object_C Object_C {
            get { return GetPropertyValue<Object_C>(nameof(Object_C)); }
            set { SetPropertyValue(nameof(Object_C), value); }
        }
    }
}
