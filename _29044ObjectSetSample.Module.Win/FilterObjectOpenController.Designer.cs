using DevExpress.ExpressApp.Actions;

namespace _29044ObjectSetSample.Module.Win {
    partial class FilterObjectOpenController {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        [System.Diagnostics.DebuggerNonUserCode]
        public FilterObjectOpenController(System.ComponentModel.IContainer Container) : this() {
            Container.Add(this);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        [System.Diagnostics.DebuggerNonUserCode]
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.ShowFilterObject = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.ApplyFilterObject_B = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            this.ApplyFilterObject_C = new DevExpress.ExpressApp.Actions.SimpleAction(this.components);
            // 
            // ShowFilterObject
            // 
            this.ShowFilterObject.Caption = "ShowFilterObject";
            this.ShowFilterObject.ConfirmationMessage = null;
            this.ShowFilterObject.Id = "showFilterObject";
            this.ShowFilterObject.ToolTip = null;
            // 
            // ApplyFilterObject_B
            // 
            this.ApplyFilterObject_B.Caption = "ApplyFilterObject_B";
            this.ApplyFilterObject_B.ConfirmationMessage = null;
            this.ApplyFilterObject_B.Id = "applyFilterObject_B";
            this.ApplyFilterObject_B.ToolTip = null;
            // 
            // ApplyFilterObject_C
            // 
            this.ApplyFilterObject_C.Caption = "ApplyFilterObject_C";
            this.ApplyFilterObject_C.ConfirmationMessage = null;
            this.ApplyFilterObject_C.Id = "applyFilterObject_C";
            this.ApplyFilterObject_C.ToolTip = null;
            // 
            // FilterObjectOpenController
            // 
            this.Actions.Add(this.ShowFilterObject);
            this.Actions.Add(this.ApplyFilterObject_B);
            this.Actions.Add(this.ApplyFilterObject_C);

        }

        #endregion
        internal virtual DevExpress.ExpressApp.Actions.SimpleAction ShowFilterObject {
            get {
                return _ShowFilterObject;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                SimpleActionExecuteEventHandler obj = new SimpleActionExecuteEventHandler(ShowFilterObject_Execute);
                if (_ShowFilterObject != null) {
                    _ShowFilterObject.Execute -= obj;
                }
                _ShowFilterObject = value;
                if (_ShowFilterObject != null) {
                    _ShowFilterObject.Execute += obj;
                }
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Runtime.CompilerServices.AccessedThroughProperty("ShowFilterObject")]
        private DevExpress.ExpressApp.Actions.SimpleAction _ShowFilterObject;

        internal virtual DevExpress.ExpressApp.Actions.SimpleAction ApplyFilterObject_B {
            get {
                return _ApplyFilterObject_B;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                SimpleActionExecuteEventHandler obj = new SimpleActionExecuteEventHandler(ApplyFilterObject_B_Execute);
                if (_ApplyFilterObject_B != null) {
                    _ApplyFilterObject_B.Execute -= obj;
                }
                _ApplyFilterObject_B = value;
                if (_ApplyFilterObject_B != null) {
                    _ApplyFilterObject_B.Execute += obj;
                }
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Runtime.CompilerServices.AccessedThroughProperty("ApplyFilterObject_B")]
        private DevExpress.ExpressApp.Actions.SimpleAction _ApplyFilterObject_B;

        internal virtual DevExpress.ExpressApp.Actions.SimpleAction ApplyFilterObject_C {
            get {
                return _ApplyFilterObject_C;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                SimpleActionExecuteEventHandler obj = new SimpleActionExecuteEventHandler(ApplyFilterObject_C_Execute);
                if (_ApplyFilterObject_C != null) {
                    _ApplyFilterObject_C.Execute -= obj;
                }
                _ApplyFilterObject_C = value;
                if (_ApplyFilterObject_C != null) {
                    _ApplyFilterObject_C.Execute += obj;
                }
            }
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Runtime.CompilerServices.AccessedThroughProperty("ApplyFilterObject_C")]
        private DevExpress.ExpressApp.Actions.SimpleAction _ApplyFilterObject_C;
    }
}
