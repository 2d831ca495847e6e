/*
 * Module that requires the XAF system module and three Xafari modules. It sets how BaseObject keys
 * are initialized, supplies the database updater, and customizes type info.
 */
using System;
using System.Collections.Generic;
using DevExpress.ExpressApp;
using DevExpress.Persistent.Base;

namespace _29044ObjectSetSample.Module
{
    // For more typical usage scenarios, be sure to check out https://documentation.devexpress.com/eXpressAppFramework/clsDevExpressExpressAppModuleBasetopic.aspx.
    public sealed class _29044ObjectSetSampleModule : ModuleBase
    {
        private System.ComponentModel.IContainer components = null;

        public _29044ObjectSetSampleModule() {
            InitializeComponent();
            // BaseObject keys are assigned in AfterConstruction instead of earlier.
            DevExpress.Persistent.BaseImpl.BaseObject.OidInitializationMode = DevExpress.Persistent.BaseImpl.OidInitializationMode.AfterConstruction;
        }

        protected override void Dispose(bool disposing) {
            // Components are disposed only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.SystemModule.SystemModule));
            this.RequiredModuleTypes.Add(typeof(Xafari.XafariModule));
            this.RequiredModuleTypes.Add(typeof(Xafari.BC.XafariBCModule));
            this.RequiredModuleTypes.Add(typeof(Xafari.Editors.XafariEditorsModule));
        }

		/// <summary>
		/// Returns a single Updater, which seeds the data.
		/// </summary>
		public override IEnumerable<DevExpress.ExpressApp.Updating.ModuleUpdater> GetModuleUpdaters(DevExpress.ExpressApp.IObjectSpace objectSpace, Version versionFromDB) {
            // For an example see https://documentation.devexpress.com/eXpressAppFramework/CustomDocument113372.aspx
            var updater = new Updater(objectSpace, versionFromDB);
			return new DevExpress.ExpressApp.Updating.ModuleUpdater[] { updater };
		}
		public override void Setup(DevExpress.ExpressApp.XafApplication application) {
			base.Setup(application);
			// Manage various aspects of the application UI and behavior at the module level.
		}

        public override void CustomizeTypesInfo(DevExpress.ExpressApp.DC.ITypesInfo typesInfo) {
            base.CustomizeTypesInfo(typesInfo);
            // Lets the XPO helper adjust type info for members declared through PersistentAlias.
            DevExpress.ExpressApp.Xpo.CalculatedPersistentAliasHelper.CustomizeTypesInfo(typesInfo);
        }
    }
}
