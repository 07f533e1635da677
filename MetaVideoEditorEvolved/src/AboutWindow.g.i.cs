namespace MetaVideoEditorEvolved {
    
    
    /// <summary>
    /// AboutWindow
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class AboutWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        /// <summary>
        /// hl Field
        /// </summary>
        internal System.Windows.Documents.Hyperlink hl;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/MetaVideoEditorEvolved;component/aboutwindow.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.hl = ((System.Windows.Documents.Hyperlink)(target));
            
            #line 17 "..\..\AboutWindow.xaml"
            this.hl.RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(this.HandleRequestNavigate);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}
