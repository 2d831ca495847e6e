/*
 * Windows Forms module for the sample that mainly declares which modules it depends on. It
 * supplies no database updaters, and Setup adds nothing beyond the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.ExpressApp;
using DevExpress.ExpressApp.Win;
using DevExpress.ExpressApp.Actions;
using DevExpress.ExpressApp.Model;
using DevExpress.ExpressApp.Win.SystemModule;
using DevExpress.ExpressApp.Updating;

namespace _29044ObjectSetSample.Module.Win {
    [ToolboxItemFilter("Xaf.Platform.Win")]
    public sealed class _29044ObjectSetSampleWindowsFormsModule : ModuleBase {
        private System.ComponentModel.IContainer components = null;

        public _29044ObjectSetSampleWindowsFormsModule() {
            InitializeComponent();
        }
        public override IEnumerable<ModuleUpdater> GetModuleUpdaters(IObjectSpace objectSpace, Version versionFromDB) {
            // No schema or data updates come from this module.
            return ModuleUpdater.EmptyModuleUpdaters;
        }
        public override void Setup(XafApplication application) {
            base.Setup(application);
        }
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The shared module plus the Windows Forms system and Xafari Win modules are listed as
        /// dependencies, so all of them are loaded with this one.
        /// </summary>
        private void InitializeComponent() {
            this.RequiredModuleTypes.Add(typeof(_29044ObjectSetSampleModule));
            this.RequiredModuleTypes.Add(typeof(DevExpress.ExpressApp.Win.SystemModule.SystemWindowsFormsModule));
            this.RequiredModuleTypes.Add(typeof(Xafari.Win.XafariWinModule));
            this.RequiredModuleTypes.Add(typeof(Xafari.Editors.Win.XafariEditorsWinModule));
            this.RequiredModuleTypes.Add(typeof(Xafari.BC.Win.XafariBCWinModule));
        }
    }
}
