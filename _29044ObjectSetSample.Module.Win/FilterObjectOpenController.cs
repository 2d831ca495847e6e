/*
 * Adds three actions to list views of Object_A. ShowFilterObject opens the first FilterObject in a
 * modal detail view. The two apply actions each read the first FilterObject from the list's own
 * object space. They store its B or C criteria in the list's collection source. Each action
 * expects at least one FilterObject to exist.
 */
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;

namespace _29044ObjectSetSample.Module.Win {
    public partial class FilterObjectOpenController : ViewController<ListView> {

        public FilterObjectOpenController() {
            InitializeComponent();
            // Must run after InitializeComponent, because the actions are created there.
            RegisterActions(components);
            this.TargetObjectType = typeof(Object_A);
        }
        private void ShowFilterObject_Execute(object sender, SimpleActionExecuteEventArgs e) {
            // A separate object space keeps the modal detail view's edits apart from the list
            // view's object space.
            IObjectSpace objectSpace = Application.CreateObjectSpace();
            FilterObject filterObject = objectSpace.GetObjects<FilterObject>()[0];
            e.ShowViewParameters.CreatedView = Application.CreateDetailView(objectSpace, filterObject, true);
            e.ShowViewParameters.TargetWindow = TargetWindow.NewModalWindow;
        }
        private void ApplyFilterObject_B_Execute(object sender, SimpleActionExecuteEventArgs e) {
            FilterObject filterObject = ObjectSpace.GetObjects<FilterObject>()[0];
            // The fixed key makes repeat clicks replace the earlier criterion instead of stacking
            // it. The B and C entries live under separate keys, so both can filter the list
            // together.
            if (View.CollectionSource.Criteria.ContainsKey("applyFilterObject_B")) {
                View.CollectionSource.Criteria["applyFilterObject_B"] = filterObject.FilterObject_B.GetCriteria("Object_B");
            }
            else {
                View.CollectionSource.Criteria.Add("applyFilterObject_B", filterObject.FilterObject_B.GetCriteria("Object_B"));
            }
        }
        private void ApplyFilterObject_C_Execute(object sender, SimpleActionExecuteEventArgs e) {
            FilterObject filterObject = ObjectSpace.GetObjects<FilterObject>()[0];
            if (View.CollectionSource.Criteria.ContainsKey("applyFilterObject_C")) {
                View.CollectionSource.Criteria["applyFilterObject_C"] = filterObject.FilterObject_C.GetCriteria("Object_C");
            }
            else {
                View.CollectionSource.Criteria.Add("applyFilterObject_C", filterObject.FilterObject_C.GetCriteria("Object_C"));
            }
        }
    }
}
