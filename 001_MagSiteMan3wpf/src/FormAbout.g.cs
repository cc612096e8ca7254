#pragma warning disable 1591

namespace MagSiteMan3wpf {
    
    
    /// <summary>
    /// FormAbout
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class FormAbout : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Label label1;
        
        internal System.Windows.Controls.Button buttonClose;
        
        internal System.Windows.Controls.TextBox textBox1;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// FormAbout
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public FormAbout() {
            this.InitializeComponent();
        }

private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e){
	System.Diagnostics.FileVersionInfo fvi = System.Diagnostics.FileVersionInfo.GetVersionInfo(  System.Reflection.Assembly.GetExecutingAssembly().Location );
	this.textBox1.Text = fvi.ToString();
}


/// <summary>
/// InitializeComponent
/// </summary>
[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
public void InitializeComponent() {
    if (_contentLoaded) {
        return;
    }
    _contentLoaded = true;
    System.Uri resourceLocater = new System.Uri("/MagSiteMan3wpf;component/formabout.xaml", System.UriKind.Relative);
    
#line 1 "..\..\FormAbout.xaml"
    System.Windows.Application.LoadComponent(this, resourceLocater);
    
#line default
#line hidden
}

[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
    switch (connectionId)
    {
    case 1:
    
    #line 9 "..\..\FormAbout.xaml"
    ((MagSiteMan3wpf.FormAbout)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
    
    #line default
    #line hidden
    return;
    case 2:
    this.label1 = ((System.Windows.Controls.Label)(target));
    return;
    case 3:
    this.buttonClose = ((System.Windows.Controls.Button)(target));
    return;
    case 4:
    this.textBox1 = ((System.Windows.Controls.TextBox)(target));
    return;
    }
    this._contentLoaded = true;
}
}
}

#pragma warning restore 1591
