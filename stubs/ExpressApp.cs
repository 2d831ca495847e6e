// Stand-in for the application framework (DevExpress.ExpressApp), the host that loads these modules,
// which no registry here serves. It runs the modules' code (loading, database update, object
// spaces, views, controllers, actions) but draws no window.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.DC;
using DevExpress.ExpressApp.Updating;
using DevExpress.ExpressApp.Xpo;
using DevExpress.Xpo;

namespace DevExpress.ExpressApp {
    public abstract class ModuleBase : Component {
        public List<Type> RequiredModuleTypes { get; } = new();
        public virtual void Setup(XafApplication application) { }
        public virtual IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) {
            return ModuleUpdater.EmptyModuleUpdaters;
        }
        public virtual void CustomizeTypesInfo(ITypesInfo typesInfo) { }
    }

    public class XafApplication {
        readonly InMemoryDataStore dataStore = new();
        public List<ModuleBase> Modules { get; } = new();

        /// <summary>
        /// Loads the modules with every module they require (dependencies first), customizes and
        /// sets them up, then updates the database.
        /// </summary>
        public void Setup() {
            var loaded = new List<ModuleBase>();
            Modules.ForEach(module => Load(module, loaded));
            Modules.Clear();
            Modules.AddRange(loaded);
            var typesInfo = new TypesInfo();
            Modules.ForEach(module => module.CustomizeTypesInfo(typesInfo));
            Modules.ForEach(module => module.Setup(this));
            var objectSpace = CreateObjectSpace();
            // Every updater here gets version 0.0 and runs on each Setup call, whereas XAF passes
            // the version it reads from the database.
            var updaters = Modules.SelectMany(module => module.GetModuleUpdaters(objectSpace, new Version(0, 0))).ToList();
            updaters.ForEach(updater => updater.UpdateDatabaseBeforeUpdateSchema());
            updaters.ForEach(updater => updater.UpdateDatabaseAfterUpdateSchema());
            objectSpace.CommitChanges();
        }
        static void Load(ModuleBase module, List<ModuleBase> loaded) {
            foreach (var type in module.RequiredModuleTypes.Where(type => !loaded.Any(m => m.GetType() == type))) {
                Load((ModuleBase)Activator.CreateInstance(type), loaded);
            }
            loaded.Add(module);
        }
        public IObjectSpace CreateObjectSpace() => new XPObjectSpace(new Session(dataStore));
        public ListView CreateListView(IObjectSpace objectSpace, Type objectType, bool isRoot) {
            return new ListView(objectSpace, objectType, isRoot);
        }
        public DetailView CreateDetailView(IObjectSpace objectSpace, object obj, bool isRoot) {
            return new DetailView(objectSpace, obj, isRoot);
        }
        /// <summary>
        /// One instance of each controller type in the loaded modules' assemblies; those that
        /// target the view, active on it.
        /// </summary>
        public List<Controller> CreateControllers(View view) {
            return Modules.Select(module => module.GetType().Assembly).Distinct().SelectMany(assembly => assembly.GetTypes())
                .Where(type => typeof(Controller).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters)
                .Select(type => (Controller)Activator.CreateInstance(type))
                .Where(controller => controller.Activate(this, view)).ToList();
        }
        /// <summary>
        /// This carries no type metadata, unlike XAF's types info, which describes each business
        /// class and its members; CustomizeTypesInfo overrides therefore have nothing to act on.
        /// </summary>
        sealed class TypesInfo : ITypesInfo { }
    }

    public interface IObjectSpace {
        IList<T> GetObjects<T>();
        IList<object> GetObjects(Type objectType);
        T CreateObject<T>();
        void CommitChanges();
    }

    public abstract class View {
        protected View(IObjectSpace objectSpace, Type objectType, bool isRoot) {
            ObjectSpace = objectSpace;
            ObjectType = objectType;
            IsRoot = isRoot;
        }
        public IObjectSpace ObjectSpace { get; }
        public Type ObjectType { get; }
        public bool IsRoot { get; }
    }
    public class ListView : View {
        public ListView(IObjectSpace objectSpace, Type objectType, bool isRoot) : base(objectSpace, objectType, isRoot) { }
        public CollectionSource CollectionSource { get; } = new();
        /// <summary>
        /// The objects of the view's class that fit every criterion.
        /// </summary>
        public IList<object> Objects => ObjectSpace.GetObjects(ObjectType).Where(obj => CollectionSource.Criteria.Values.All(criteria => criteria.Fit(obj))).ToList();
    }
    public class CollectionSource {
        public Dictionary<string, CriteriaOperator> Criteria { get; } = new();
    }
    public class DetailView : View {
        public DetailView(IObjectSpace objectSpace, object obj, bool isRoot) : base(objectSpace, obj.GetType(), isRoot) {
            CurrentObject = obj;
        }
        public object CurrentObject { get; }
    }
    public enum TargetWindow { Default, NewModalWindow }
    public class ShowViewParameters {
        public View CreatedView { get; set; }
        public TargetWindow TargetWindow { get; set; }
    }

    public abstract class Controller : Component {
        public List<ActionBase> Actions { get; } = new();
        public XafApplication Application { get; private set; }
        /// <summary>
        /// Adds each action of the container once: the Designer also adds them by hand.
        /// </summary>
        protected void RegisterActions(IContainer container) {
            Actions.AddRange(container.Components.OfType<ActionBase>().Except(Actions).ToList());
        }
        internal virtual bool Activate(XafApplication application, View view) {
            Application = application;
            return true;
        }
    }
    public abstract class ViewController<TView> : Controller where TView : View {
        public TView View { get; private set; }
        public IObjectSpace ObjectSpace => View.ObjectSpace;
        public Type TargetObjectType { get; set; }
        internal override bool Activate(XafApplication application, View view) {
            View = view as TView;
            // Only the view class and TargetObjectType are checked here; XAF's view controllers
            // also honour settings such as TargetViewNesting and TargetViewId, which this stub
            // lacks.
            return base.Activate(application, view) && View != null
                && (TargetObjectType == null || TargetObjectType.IsAssignableFrom(view.ObjectType));
        }
    }
}

namespace DevExpress.ExpressApp.Actions {
    public abstract class ActionBase : Component {
        public string Id { get; set; }
        public string Caption { get; set; }
        public string ToolTip { get; set; }
        public string ConfirmationMessage { get; set; }
    }
    public delegate void SimpleActionExecuteEventHandler(object sender, SimpleActionExecuteEventArgs e);
    public class SimpleActionExecuteEventArgs : EventArgs {
        public ShowViewParameters ShowViewParameters { get; } = new();
    }
    public class SimpleAction : ActionBase {
        public SimpleAction(IContainer container) {
            container.Add(this);
        }
        public event SimpleActionExecuteEventHandler Execute;
        /// <summary>
        /// Executes the action as the host does on a click; gives back what it asks to show.
        /// </summary>
        public ShowViewParameters DoExecute() {
            var args = new SimpleActionExecuteEventArgs();
            Execute?.Invoke(this, args);
            return args.ShowViewParameters;
        }
    }
}

namespace DevExpress.ExpressApp.Updating {
    public class ModuleUpdater {
        public static readonly ModuleUpdater[] EmptyModuleUpdaters = Array.Empty<ModuleUpdater>();
        /// <summary>
        /// currentDBVersion is dropped here, while XAF's ModuleUpdater keeps it for derived
        /// updaters as CurrentDBVersion.
        /// </summary>
        public ModuleUpdater(IObjectSpace objectSpace, Version currentDBVersion) {
            ObjectSpace = objectSpace;
        }
        protected IObjectSpace ObjectSpace { get; }
        public virtual void UpdateDatabaseBeforeUpdateSchema() { }
        public virtual void UpdateDatabaseAfterUpdateSchema() { }
    }
}

namespace DevExpress.ExpressApp.Xpo {
    public static class CalculatedPersistentAliasHelper {
        // The stand-in reads alias members through their properties: nothing to register.
        public static void CustomizeTypesInfo(ITypesInfo typesInfo) { }
    }
    /// <summary>
    /// An object space over its own session, so its uncommitted changes are invisible to others.
    /// </summary>
    public class XPObjectSpace : IObjectSpace {
        readonly Session session;
        public XPObjectSpace(Session session) {
            this.session = session;
        }
        public IList<object> GetObjects(Type objectType) => session.GetObjects(objectType, obj => true);
        public IList<T> GetObjects<T>() => GetObjects(typeof(T)).Cast<T>().ToList();
        public T CreateObject<T>() {
            var obj = (XPCustomObject)Activator.CreateInstance(typeof(T), session);
            obj.AfterConstruction();
            return (T)(object)obj;
        }
        public void CommitChanges() => session.CommitChanges();
    }
}

namespace DevExpress.ExpressApp.Win {
    /// <summary>
    /// The WinForms host; this stand-in draws no window.
    /// </summary>
    public class WinApplication : XafApplication { }
}

namespace DevExpress.ExpressApp.SystemModule {
    /// <summary>
    /// This is empty here, whereas XAF's system module supplies the standard controllers and
    /// actions such as New, Delete and Save.
    /// </summary>
    public sealed class SystemModule : ModuleBase { }
}

namespace DevExpress.ExpressApp.Win.SystemModule {
    public sealed class SystemWindowsFormsModule : ModuleBase { }
}

namespace DevExpress.ExpressApp.DC {
    public interface ITypesInfo { }
}

// Empty: these only let the modules' imports resolve.
namespace DevExpress.ExpressApp.Model {
    public interface IModelApplication { }
}

namespace DevExpress.ExpressApp.Editors {
    public interface IEditor { }
}

namespace DevExpress.ExpressApp.Layout {
    public interface ILayoutManager { }
}
