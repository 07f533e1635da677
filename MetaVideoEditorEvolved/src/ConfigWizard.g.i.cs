namespace MetaVideoEditorEvolved {
    
    
    /// <summary>
    /// ConfigWizard
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class ConfigWizard : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        /// <summary>
        /// WelcomeWiz Field
        /// </summary>
        internal System.Windows.Controls.TextBlock WelcomeWiz;
        
        /// <summary>
        /// WelcSubWiz Field
        /// </summary>
        internal System.Windows.Controls.TextBlock WelcSubWiz;
        
        /// <summary>
        /// tabControl Field
        /// </summary>
        internal System.Windows.Controls.TabControl tabControl;
        
        /// <summary>
        /// MCSoftWiz Field
        /// </summary>
        internal System.Windows.Controls.TabItem MCSoftWiz;
        
        /// <summary>
        /// MCSoftQuestionWiz Field
        /// </summary>
        internal System.Windows.Controls.TextBlock MCSoftQuestionWiz;
        
        /// <summary>
        /// FoldersConfWiz Field
        /// </summary>
        internal System.Windows.Controls.TabItem FoldersConfWiz;
        
        /// <summary>
        /// FoldersQuestionWiz Field
        /// </summary>
        internal System.Windows.Controls.TextBlock FoldersQuestionWiz;
        
        /// <summary>
        /// AddSet Field
        /// </summary>
        internal System.Windows.Controls.Button AddSet;
        
        /// <summary>
        /// RemoveSet Field
        /// </summary>
        internal System.Windows.Controls.Button RemoveSet;
        
        /// <summary>
        /// MBFoldersSet Field
        /// </summary>
        internal System.Windows.Controls.Button MBFoldersSet;
        
        /// <summary>
        /// ProvidersWiz Field
        /// </summary>
        internal System.Windows.Controls.TabItem ProvidersWiz;
        
        /// <summary>
        /// ProvQuestionWiz Field
        /// </summary>
        internal System.Windows.Controls.TextBlock ProvQuestionWiz;
        
        /// <summary>
        /// BackWiz Field
        /// </summary>
        internal System.Windows.Controls.Button BackWiz;
        
        /// <summary>
        /// NextWiz Field
        /// </summary>
        internal System.Windows.Controls.Button NextWiz;
        
        /// <summary>
        /// FinishWiz Field
        /// </summary>
        internal System.Windows.Controls.Button FinishWiz;
        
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
            System.Uri resourceLocater = new System.Uri("/MetaVideoEditorEvolved;component/configwizard.xaml", System.UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.WelcomeWiz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 2:
            this.WelcSubWiz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 3:
            this.tabControl = ((System.Windows.Controls.TabControl)(target));
            return;
            case 4:
            this.MCSoftWiz = ((System.Windows.Controls.TabItem)(target));
            return;
            case 5:
            this.MCSoftQuestionWiz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 6:
            this.FoldersConfWiz = ((System.Windows.Controls.TabItem)(target));
            return;
            case 7:
            this.FoldersQuestionWiz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 8:
            this.AddSet = ((System.Windows.Controls.Button)(target));
            return;
            case 9:
            this.RemoveSet = ((System.Windows.Controls.Button)(target));
            return;
            case 10:
            this.MBFoldersSet = ((System.Windows.Controls.Button)(target));
            return;
            case 11:
            this.ProvidersWiz = ((System.Windows.Controls.TabItem)(target));
            return;
            case 12:
            this.ProvQuestionWiz = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 13:
            this.BackWiz = ((System.Windows.Controls.Button)(target));
            return;
            case 14:
            this.NextWiz = ((System.Windows.Controls.Button)(target));
            return;
            case 15:
            this.FinishWiz = ((System.Windows.Controls.Button)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
