/*
 * These xUnit tests run the sample end to end: each one starts a WinApplication with the sample's
 * WinForms module, opens an Object_A list view and drives the view's simple actions by id. They
 * check which Object_A names the list shows, what the show action opens, and which controllers
 * attach to which views. They also check how object set state survives a commit and a fresh object
 * space, and that a second database update adds nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using _29044ObjectSetSample.Module;
using _29044ObjectSetSample.Module.Win;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Win;
using Xafari.BC.Data;
using Xunit;

public class ObjectSetSampleTests {
    /// <summary>
    /// xUnit creates a new instance for every test, so each test gets its own application and
    /// in-memory store and never sees another test's changes.
    /// </summary>
    readonly WinApplication application = new();
    readonly ListView listView;
    readonly List<Controller> controllers;

    // Starts the application as the example does, with the Object_A list view and its controllers.
    public ObjectSetSampleTests() {
        application.Modules.Add(new _29044ObjectSetSampleWindowsFormsModule());
        application.Setup();
        listView = application.CreateListView(application.CreateObjectSpace(), typeof(Object_A), true);
        controllers = application.CreateControllers(listView);
    }
    ShowViewParameters Execute(string id) {
        return controllers.SelectMany(controller => controller.Actions).OfType<SimpleAction>().Single(action => action.Id == id).DoExecute();
    }
    string[] Listed() => listView.Objects.Cast<Object_A>().Select(a => a.Name).ToArray();
    /// <summary>
    /// GetCriteria yields an InOperator over the path "Member". Wrapping each candidate in an
    /// anonymous object with a Member property lets that criterion read the candidate itself, so
    /// only set members are returned.
    /// </summary>
    static IEnumerable<T> Members<T>(ObjectSet objectSet, IObjectSpace objectSpace) {
        var criteria = objectSet.GetCriteria("Member");
        return objectSpace.GetObjects<T>().Where(obj => criteria.Fit(new { Member = obj }));
    }

    [Fact]
    public void StartSeedsTheDataOnce() {
        var objectSpace = application.CreateObjectSpace();
        var filterObject = objectSpace.GetObjects<FilterObject>().Single();
        Assert.Equal(12, Members<Object_B>(filterObject.FilterObject_B, objectSpace).Count());
        Assert.Equal(new[] { "1_Object_C", "18_Object_C", "59_Object_C" },
            Members<Object_C>(filterObject.FilterObject_C, objectSpace).Select(c => c.Name));

        // This runs the updater again on data that is already seeded. The fresh object space below
        // reads only committed data, and the counts must equal the first run's totals, so a
        // repeated update adds no objects.
        var updater = new Updater(objectSpace, new Version(0, 0));
        updater.UpdateDatabaseBeforeUpdateSchema();
        updater.UpdateDatabaseAfterUpdateSchema();
        objectSpace.CommitChanges();
        var reread = application.CreateObjectSpace();
        Assert.Equal(new[] { 100, 100, 5, 1 }, new[] { reread.GetObjects<Object_B>().Count, reread.GetObjects<Object_C>().Count,
            reread.GetObjects<Object_A>().Count, reread.GetObjects<FilterObject>().Count });
    }

    [Fact]
    public void ApplyFilterObject_BListsObjectsWhoseObject_BIsInTheSet() {
        Execute("applyFilterObject_B");
        // Running the action twice must still leave a single criterion. The collection source keys
        // its criteria, so a repeat replaces the entry instead of adding a second one.
        Execute("applyFilterObject_B");
        Assert.Equal(new[] { "1_ApplyFilterObject", "2_ApplyFilterObject", "5_ApplyFilterObject" }, Listed());
        Assert.Single(listView.CollectionSource.Criteria);
    }

    [Fact]
    public void ApplyFilterObject_CListsObjectsWhoseObject_CIsPicked_AloneAndWithB() {
        Execute("applyFilterObject_C");
        Assert.Equal(new[] { "1_ApplyFilterObject" }, Listed());
        Execute("applyFilterObject_B");
        Assert.Equal(new[] { "1_ApplyFilterObject" }, Listed());
        // There is one entry per action, and Objects keeps only the objects that fit every entry,
        // so the list is the intersection of both filters.
        Assert.Equal(2, listView.CollectionSource.Criteria.Count);
    }

    [Fact]
    public void ShowFilterObjectEditsReachTheListOnlyOnceCommitted() {
        var shown = Execute("showFilterObject");
        var view = Assert.IsType<DetailView>(shown.CreatedView);
        Assert.True(view.IsRoot);
        Assert.Equal(TargetWindow.NewModalWindow, shown.TargetWindow);
        // The detail view works in its own object space, so its edits stay apart from the list
        // view's session until they are committed.
        Assert.NotSame(listView.ObjectSpace, view.ObjectSpace);

        var filterObject = Assert.IsType<FilterObject>(view.CurrentObject);
        filterObject.FilterObject_C.SetSelectedObject(view.ObjectSpace.GetObjects<Object_C>().Where(c => c.Name == "30_Object_C").ToList());
        // Before the commit, the new selection exists only in the detail view's session, so
        // applying the filter still uses the stored selection and the list is unchanged.
        Execute("applyFilterObject_C");
        Assert.Equal(new[] { "1_ApplyFilterObject" }, Listed());
        view.ObjectSpace.CommitChanges();
        // The commit wrote the record to the shared store. On each query the list view's session
        // reloads instances it has not changed itself, so the new pick now takes effect.
        Execute("applyFilterObject_C");
        Assert.Equal(new[] { "2_ApplyFilterObject" }, Listed());
    }

    [Fact]
    public void FilterObjectOpenControllerIsActiveOnObject_AListViewsOnly() {
        // Controllers are gathered from every loaded module's assembly, and only this one attaches
        // to an Object_A list view; it contributes three actions.
        var controller = Assert.IsType<FilterObjectOpenController>(Assert.Single(controllers));
        Assert.Equal(3, controller.Actions.Count);
        var objectSpace = application.CreateObjectSpace();
        // No controller attaches to a list view of another class or to a detail view, even when
        // that detail view shows an Object_A.
        Assert.Empty(application.CreateControllers(application.CreateListView(objectSpace, typeof(Object_B), true)));
        Assert.Empty(application.CreateControllers(application.CreateDetailView(objectSpace, objectSpace.GetObjects<Object_A>()[0], true)));
    }

    [Fact]
    public void NewFilterObjectKeepsItsSetsUnderItsOwnKey() {
        var objectSpace = application.CreateObjectSpace();
        var filterObject = objectSpace.CreateObject<FilterObject>();
        filterObject.Name = "New";
        filterObject.FilterObject_B.Criteria = CriteriaOperator.Parse("[Name] = '7_Object_B'");
        // The commit must store the new object's set records under its own key, so that a fresh
        // object space finds the criteria that were given here.
        objectSpace.CommitChanges();

        var stored = application.CreateObjectSpace().GetObjects<FilterObject>();
        Assert.Equal("[Name] = '7_Object_B'", stored.Single(f => f.Name == "New").FilterObject_B.Criteria.ToString());
        // The seeded object must still read its own criteria, which shows that the records of the
        // two owners stay apart.
        Assert.Equal("StartsWith([Name], '1')", stored.Single(f => f.Name == "FilterObject").FilterObject_B.Criteria.ToString());
    }
}
