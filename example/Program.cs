// The host's part: starts the WinForms application stand-in with the WinForms module, opens the
// Object_A list view with its controllers, then executes each action id given on the command line.
using System;
using System.Linq;
using _29044ObjectSetSample.Module;
using _29044ObjectSetSample.Module.Win;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Win;

// Setup runs before the list view is created, so the first printed list already shows what the
// module updaters stored. Each command-line id is matched against the view's simple actions. An
// action that shows a detail view is described; any other action reprints the list.
var application = new WinApplication();
application.Modules.Add(new _29044ObjectSetSampleWindowsFormsModule());
application.Setup();
Console.WriteLine("Modules: " + string.Join(", ", application.Modules.Select(module => module.GetType().Name)));

var listView = application.CreateListView(application.CreateObjectSpace(), typeof(Object_A), true);
var controllers = application.CreateControllers(listView);
var actions = controllers.SelectMany(controller => controller.Actions).OfType<SimpleAction>().ToList();
Console.WriteLine("Controllers: " + string.Join(", ", controllers.Select(controller => controller.GetType().Name)));
Console.WriteLine("Actions: " + string.Join(", ", actions.Select(action => action.Id)));
PrintList();

foreach (var id in args) {
    // Ids are compared case-sensitively, and the first matching action is used.
    var action = actions.FirstOrDefault(a => a.Id == id);
    if (action == null) {
        Console.WriteLine($"{id}: no action of this view");
        continue;
    }
    var shown = action.DoExecute();
    Console.Write(id + ": ");
    if (shown.CreatedView is DetailView view) {
        Console.WriteLine($"{(view.IsRoot ? "root " : "")}DetailView of {view.ObjectType.Name} '{((FilterObject)view.CurrentObject).Name}' in {shown.TargetWindow}");
    }
    else {
        PrintList();
    }
}

void PrintList() {
    // Objects is queried again on every call, so criteria that an action placed in the view's
    // collection source narrow the names printed here.
    Console.WriteLine("Object_A list: " + string.Join(", ", listView.Objects.Cast<Object_A>().Select(a => a.Name)));
}
