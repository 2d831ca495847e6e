// Stand-in for the persistence layer (DevExpress.Xpo), which no registry here serves: sessions over
// one in-memory store, one instance per key, commit with OnSaving, load with OnLoaded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DevExpress.Xpo {
    public sealed class PersistentAttribute : Attribute {
        /// <summary>
        /// mapTo is dropped here: values are stored per property, not under the column name that
        /// XPO maps them to.
        /// </summary>
        public PersistentAttribute(string mapTo) { }
    }
    public sealed class PersistentAliasAttribute : Attribute {
        /// <summary>
        /// The expression is dropped here, so an alias is read only through its property getter;
        /// XPO evaluates the expression, including inside criteria.
        /// </summary>
        public PersistentAliasAttribute(string expression) { }
    }
    public sealed class NonPersistentAttribute : Attribute { }
    public sealed class MemberDesignTimeVisibilityAttribute : Attribute {
        public MemberDesignTimeVisibilityAttribute(bool visible) { }
    }
    public sealed class KeyAttribute : Attribute {
        public KeyAttribute(bool autoGenerate) { AutoGenerate = autoGenerate; }
        public bool AutoGenerate { get; }
    }

    /// <summary>
    /// The application's database: per class, key -> stored values.
    /// </summary>
    public class InMemoryDataStore {
        readonly Dictionary<Type, Dictionary<object, Dictionary<PropertyInfo, object>>> tables = new();
        internal Dictionary<object, Dictionary<PropertyInfo, object>> Table(Type type) {
            if (!tables.TryGetValue(type, out var table)) {
                tables[type] = table = new();
            }
            return table;
        }
    }

    public class Session {
        readonly InMemoryDataStore store;
        readonly Dictionary<(Type, object), XPCustomObject> instances = new();
        readonly HashSet<XPCustomObject> changed = new();
        int loading;

        public Session(InMemoryDataStore store) {
            this.store = store;
        }
        internal void MarkChanged(XPCustomObject obj) {
            if (loading == 0) {
                changed.Add(obj);
            }
        }
        /// <summary>
        /// The stored objects of a class that fit; uncommitted new ones are not stored yet.
        /// </summary>
        internal IList<object> GetObjects(Type type, Func<object, bool> fit) {
            return store.Table(type).Keys.ToList().Select(key => Load(type, key)).Where(fit).ToList();
        }
        XPCustomObject Load(Type type, object key) {
            if (key == null) {
                return null;
            }
            bool known = instances.TryGetValue((type, key), out var obj);
            if (known && changed.Contains(obj)) {
                return obj;
            }
            loading++;
            if (!known) {
                instances[(type, key)] = obj = (XPCustomObject)Activator.CreateInstance(type, this);
            }
            foreach (var (property, value) in store.Table(type)[key]) {
                property.SetValue(obj, IsReference(property) ? Load(property.PropertyType, value) : value);
            }
            loading--;
            obj.OnLoaded();
            return obj;
        }
        public void CommitChanges() {
            // OnSaving may change further objects; each changed object is saved once.
            var saving = new HashSet<XPCustomObject>();
            while (changed.Count > saving.Count) {
                foreach (var obj in changed.Except(saving).ToList()) {
                    saving.Add(obj);
                    obj.OnSaving();
                }
            }
            foreach (var obj in changed) {
                var type = obj.GetType();
                var key = KeyOf(obj);
                instances[(type, key)] = obj;
                store.Table(type)[key] = type.GetProperties()
                    .Where(p => p.CanRead && p.CanWrite && !p.IsDefined(typeof(NonPersistentAttribute)))
                    .ToDictionary(p => p, p => IsReference(p) ? KeyOf(p.GetValue(obj)) : p.GetValue(obj));
            }
            changed.Clear();
        }
        static bool IsReference(PropertyInfo property) => typeof(XPCustomObject).IsAssignableFrom(property.PropertyType);
        internal static MemberInfo KeyMember(Type type) {
            return type.GetMembers(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.IsDefined(typeof(KeyAttribute)));
        }
        internal static object KeyOf(object obj) {
            return obj == null ? null : KeyMember(obj.GetType()) switch {
                FieldInfo field => field.GetValue(obj),
                var member => ((PropertyInfo)member).GetValue(obj)
            };
        }
    }

    public class XPCustomObject {
        readonly Dictionary<string, object> values = new();

        public XPCustomObject(Session session) {
            Session = session;
            session.MarkChanged(this);
        }
        public Session Session { get; }
        /// <summary>
        /// This stub marks the object changed even when the value is unchanged, and it raises no
        /// change notification. XPO's version compares the values, raises OnChanged and returns
        /// whether the value changed.
        /// </summary>
        protected void SetPropertyValue<T>(string propertyName, ref T field, T value) {
            field = value;
            Session.MarkChanged(this);
        }
        protected void SetPropertyValue<T>(string propertyName, T value) {
            values[propertyName] = value;
            Session.MarkChanged(this);
        }
        protected T GetPropertyValue<T>(string propertyName) {
            return values.TryGetValue(propertyName, out var value) ? (T)value : default;
        }
        /// <summary>
        /// Called when the object is created, not when it is loaded.
        /// </summary>
        public virtual void AfterConstruction() { }
        protected internal virtual void OnSaving() {
            // Settles a [Key(true)] Guid key that is still empty.
            var key = Session.KeyMember(GetType());
            if (key.GetCustomAttribute<KeyAttribute>().AutoGenerate && Guid.Empty.Equals(Session.KeyOf(this))) {
                if (key is FieldInfo field) {
                    field.SetValue(this, Guid.NewGuid());
                }
                else {
                    ((PropertyInfo)key).SetValue(this, Guid.NewGuid());
                }
            }
        }
        protected internal virtual void OnLoaded() { }
    }
}
