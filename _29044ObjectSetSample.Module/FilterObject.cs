/*
 * Defines a persistent object with a Guid key and a name that owns two non-persistent object sets,
 * one of Object_B and one of Object_C. The helper builds the sets when a new object is constructed
 * and again when one is loaded, passing the key as a string. Before every save it updates the
 * owner id of the sets.
 */
using System;
using System.ComponentModel;
using DevExpress.Xpo;
using Xafari.BC.Data;
using Xafari.BC;

namespace _29044ObjectSetSample.Module {
    public class FilterObject : XPCustomObject {
        /// <summary>
        /// Stored in the "Oid" column as the key, and hidden from the UI and designer.
        /// </summary>
        [Browsable(false), MemberDesignTimeVisibility(false), PersistentAttribute("Oid"), Key(true)]
        private Guid _oid;
        public FilterObject(Session session) : base(session)
               => _oid = Guid.Empty;

        [PersistentAlias("_oid"), Browsable(false)]
        public Guid Oid {
            get { return _oid; }
            set { _oid = value; }
        }

        private String __name;
        public String Name {
            get { return __name; }
            set { SetPropertyValue("Name", ref __name, value); }
        }

        [NonPersistent]
        public ObjectSet<Object_B> FilterObject_B;

        [NonPersistent, LocalContext("Context1")]
        public ObjectSet<Object_C> FilterObject_C;

        protected override void OnSaving() {
            base.OnSaving();
            ObjectSetPersistentOwnerHelper.UpdateOwnwerId(this);
        }

        public override void AfterConstruction() {
            // The constructor leaves _oid at Guid.Empty, so a new object builds its sets with the
            // undefined owner id rather than its own key.
            ObjectSetPersistentOwnerHelper.CreateObjectSets(this, ObjectSetPersistentOwnerHelper.OwnerIdUndefined);
            base.AfterConstruction();
        }

        protected override void OnLoaded() {
            // A loaded object already has a stored key, so its sets are rebuilt with that key in
            // string form.
            ObjectSetPersistentOwnerHelper.CreateObjectSets(this, Session.Xafari().GetKeyValueAsString(this));
        }
    }
}
