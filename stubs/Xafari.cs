// Stand-in for the add-on library (Xafari.*), which no registry here serves: its modules (empty
// here), object sets whose state is stored in the owner's session, and the helpers that the
// modules call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.Persistent.BaseImpl;
using DevExpress.Xpo;
using Xafari.BC;

namespace Xafari {
    public sealed class XafariModule : ModuleBase { }
}

namespace Xafari.Win {
    public sealed class XafariWinModule : ModuleBase { }
}

namespace Xafari.Editors {
    public sealed class XafariEditorsModule : ModuleBase { }
}

namespace Xafari.Editors.Win {
    public sealed class XafariEditorsWinModule : ModuleBase { }
}

namespace Xafari.BC.Win {
    public sealed class XafariBCWinModule : ModuleBase { }
}

namespace Xafari.BC {
    public sealed class XafariBCModule : ModuleBase { }

    public static class SessionExtensions {
        public static SessionHelper Xafari(this Session session) => new();
    }
    public sealed class SessionHelper {
        public string GetKeyValueAsString(object obj) => Session.KeyOf(obj).ToString();
    }
}

namespace Xafari.BC.Data {
    public enum MultipleSelectionType { MultipleSelection, SingleSelection }

    public sealed class LocalContextAttribute : Attribute {
        public LocalContextAttribute(string context) {
            Context = context;
        }
        public string Context { get; }
    }

    /// <summary>
    /// The stored state of one object set, kept in its owner's session.
    /// </summary>
    public class ObjectSetRecord : BaseObject {
        public ObjectSetRecord(Session session) : base(session) { }
        public string OwnerId {
            get { return GetPropertyValue<string>(nameof(OwnerId)); }
            set { SetPropertyValue(nameof(OwnerId), value); }
        }
        public string ObjectType {
            get { return GetPropertyValue<string>(nameof(ObjectType)); }
            set { SetPropertyValue(nameof(ObjectType), value); }
        }
        public string LocalContext {
            get { return GetPropertyValue<string>(nameof(LocalContext)); }
            set { SetPropertyValue(nameof(LocalContext), value); }
        }
        public string Criteria {
            get { return GetPropertyValue<string>(nameof(Criteria)); }
            set { SetPropertyValue(nameof(Criteria), value); }
        }
        public MultipleSelectionType SelectionType {
            get { return GetPropertyValue<MultipleSelectionType>(nameof(SelectionType)); }
            set { SetPropertyValue(nameof(SelectionType), value); }
        }
        public string SelectedKeys {
            get { return GetPropertyValue<string>(nameof(SelectedKeys)); }
            set { SetPropertyValue(nameof(SelectedKeys), value); }
        }
    }

    public abstract class ObjectSet {
        internal ObjectSetRecord Record;
        public CriteriaOperator Criteria {
            get { return Record.Criteria == null ? null : CriteriaOperator.Parse(Record.Criteria); }
            set { Record.Criteria = value?.ToString(); }
        }
        public MultipleSelectionType SelectionType {
            get { return Record.SelectionType; }
            set { Record.SelectionType = value; }
        }
        /// <summary>
        /// Fits where propertyName holds a member of the set: the picked objects where
        /// SelectionType is SingleSelection, else the objects fitting Criteria.
        /// </summary>
        public CriteriaOperator GetCriteria(string propertyName) {
            var keys = (Record.SelectedKeys ?? "").Split(',');
            var criteria = Criteria;
            Func<object, bool> fit = SelectionType == MultipleSelectionType.SingleSelection
                ? obj => keys.Contains(Record.Session.Xafari().GetKeyValueAsString(obj))
                : obj => criteria != null && criteria.Fit(obj);
            return new InOperator(propertyName, Record.Session.GetObjects(GetType().GetGenericArguments()[0], fit));
        }
    }
    public class ObjectSet<T> : ObjectSet {
        public void SetSelectedObject(IEnumerable<T> objects) {
            Record.SelectedKeys = string.Join(",", objects.Select(obj => Record.Session.Xafari().GetKeyValueAsString(obj)));
        }
    }

    public static class ObjectSetPersistentOwnerHelper {
        public const string OwnerIdUndefined = "";

        /// <summary>
        /// Sets each object set field of the owner to a set bound to its stored record; a new
        /// empty record under OwnerIdUndefined or where none is stored.
        /// </summary>
        public static void CreateObjectSets(XPCustomObject owner, string ownerId) {
            foreach (var field in SetFields(owner)) {
                var type = field.FieldType.GetGenericArguments()[0].FullName;
                var context = field.GetCustomAttribute<LocalContextAttribute>()?.Context;
                var record = ownerId == OwnerIdUndefined ? null : owner.Session.GetObjects(typeof(ObjectSetRecord), obj =>
                    obj is ObjectSetRecord stored && stored.OwnerId == ownerId && stored.ObjectType == type && stored.LocalContext == context)
                    .FirstOrDefault() as ObjectSetRecord;
                if (record == null) {
                    record = new ObjectSetRecord(owner.Session) { OwnerId = ownerId, ObjectType = type, LocalContext = context };
                    record.AfterConstruction();
                }
                var set = (ObjectSet)Activator.CreateInstance(field.FieldType);
                set.Record = record;
                field.SetValue(owner, set);
            }
        }
        /// <summary>
        /// Rebinds the records of the owner's sets to its key.
        /// </summary>
        public static void UpdateOwnwerId(XPCustomObject owner) {
            foreach (var field in SetFields(owner)) {
                ((ObjectSet)field.GetValue(owner)).Record.OwnerId = owner.Session.Xafari().GetKeyValueAsString(owner);
            }
        }
        static IEnumerable<FieldInfo> SetFields(object owner) {
            return owner.GetType().GetFields().Where(field => typeof(ObjectSet).IsAssignableFrom(field.FieldType));
        }
    }
}
