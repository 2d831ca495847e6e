/*
 * Plain persistent object with only a name, and the type of items in the FilterObject_C set and in
 * the Object_A reference.
 */
using DevExpress.Xpo;
using DevExpress.ExpressApp.DC;
using DevExpress.Data.Filtering;
using DevExpress.Persistent.Base;
using DevExpress.Persistent.BaseImpl;
using System;
using Xafari.BC.Data;

namespace _29044ObjectSetSample.Module {
    public class Object_C : BaseObject {
        public Object_C(Session session) : base(session) { }
        private String __name;
        public String Name {
            get { return __name; }
            set { SetPropertyValue("Name", ref __name, value); }
        }
    }
}
