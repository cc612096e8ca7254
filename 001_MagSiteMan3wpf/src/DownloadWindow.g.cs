#pragma warning disable 1591

namespace MagSiteMan3wpf {
    
    
    /// <summary>
    /// DownloadWindow
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class DownloadWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Label label1;
        
        internal System.Windows.Controls.ListBox listBox1;
        
        internal System.Windows.Controls.Button buttonDownload;
        
        internal System.Windows.Controls.Button buttonClose;
        
        internal System.Windows.Controls.Button buttonReadne;
        
        internal System.Windows.Controls.CheckBox checkBoxOverwrite;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// DownloadWindow
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DownloadWindow() {
            this.InitializeComponent();
        }

private void Close_Executed(object sender, System.Windows.RoutedEventArgs e){
	this.Close();
}
private void Readme_Executed(object sender, System.Windows.RoutedEventArgs e){
	if(listBox1.SelectedIndex < 0){
		System.Windows.MessageBox.Show("閲覧するバージョンが選択されていません。");
		return;
	}
	string focusVersion = ((MagSiteManLib.VerListItem)listBox1.Items[listBox1.SelectedIndex]).version;
	try{
		MagSiteDist1.MagSiteDistSoapClient dist = getDistributionService();
		string readmeUrl = dist.GetReadmeUrl(focusVersion);
		dist.Close();
		System.Diagnostics.Process.Start(readmeUrl);
	}
	catch(System.Exception ex){
		System.Windows.MessageBox.Show("Readmeを開けませんでした。 (" + focusVersion + ")\r\n" + ex.Message);
	}
}

private void Download_Executed(object sender, System.Windows.RoutedEventArgs e){
	if(listBox1.SelectedIndex < 0){
		System.Windows.MessageBox.Show("ダウンロードするバージョンが選択されていません。");
		return;
	}
	string focusVersion = ((MagSiteManLib.VerListItem)listBox1.Items[listBox1.SelectedIndex]).version;
	
	MagSiteManLib.DeployDirectoryInformations dirInfo = new MagSiteManLib.DeployDirectoryInformations(MagSiteManLib.DataPath.Directory);
	string archivePath = System.IO.Path.Combine(
		MagSiteManLib.FileLayout.GetMasterRoot(dirInfo.MagSiteManDataRoot),
		focusVersion + ".zip");
	string masterDir = MagSiteManLib.FileLayout.GetMasterDirectoryWithoutCreateDirectory(
		dirInfo.MagSiteManDataRoot,
		focusVersion);

	if(checkBoxOverwrite.IsChecked.Value){
		System.IO.File.Delete(archivePath);
		if(System.IO.Directory.Exists(masterDir)){
			System.IO.Directory.Delete(masterDir, true);
		}
	}
	else{
		if(System.IO.File.Exists(archivePath)){
			System.Windows.MessageBox.Show("指定されたバージョンの.ZIPファイルが存在します。 (" + archivePath +")\r\n「既存バージョンが既にある場合は削除してから再ダウンロードする」をチェックしてから実行してください。");
			return;
		}
		if(System.IO.Directory.Exists(masterDir)){
			System.Windows.MessageBox.Show("指定されたバージョンのマスター イメージ ディレクトリが存在します。 (" + masterDir +")\r\n「既存バージョンが既にある場合は削除してから再ダウンロードする」をチェックしてから実行してください。");
			return;
		}
	}
	
	// A failing server or download is shown and ends here; with overwrite checked, the old files are already gone.
	try{
		MagSiteDist1.MagSiteDistSoapClient dist = getDistributionService();
		string url = dist.GetArchiveUrl(focusVersion);
		dist.Close();

		// 入力が正当であることがわかったので、URLにアクセスして、ダウンロードする。
		using(System.Net.WebClient wc = new System.Net.WebClient()){
			wc.DownloadFile(url, archivePath);
		}
	}
	catch(System.Exception ex){
		System.Windows.MessageBox.Show("ダウンロードに失敗しました。 (" + focusVersion + ")\r\n" + ex.Message);
		return;
	}

	// マスター イメージの展開処理を行う
	MagSiteManLib.Util.CreateMasterImage(
		dirInfo.MagSiteManDataRoot,
		focusVersion,
		archivePath,
		System.DateTime.Now
		);

	// この時点で、Master Directoryは使用できるようになっている。
	System.Windows.MessageBox.Show("ダウンロードとマスターイメージの展開が終了しました。 (" + focusVersion + ")");
	this.Close();

}

private MagSiteMan3wpf.MagSiteDist1.MagSiteDistSoapClient getDistributionService(){

	return new MagSiteDist1.MagSiteDistSoapClient();

}

private bool isVersionReady(string version){
	MagSiteManLib.DeployDirectoryInformations dirInfo = new MagSiteManLib.DeployDirectoryInformations(MagSiteManLib.DataPath.Directory);
	
	if(!System.IO.Directory.Exists( MagSiteManLib.FileLayout.GetMasterDirectoryWithoutCreateDirectory(dirInfo.MagSiteManDataRoot, version))){
		return false;
	}
	
	string archivePath = System.IO.Path.Combine(
		MagSiteManLib.FileLayout.GetMasterRoot(dirInfo.MagSiteManDataRoot),
		version + ".zip");
	if(!System.IO.File.Exists(archivePath)){
		return false;
	}

	return true;
}

private void reCreateList(){
	new MagSiteManLib.DeployDirectoryInformations(MagSiteManLib.DataPath.Directory);

	MagSiteDist1.MagSiteDistSoapClient dist = getDistributionService();
	string newestVersion = dist.GetNewestVersion();
	System.Collections.Generic.List<string> versionList = dist.GetVersionList();
	dist.Close();
	versionList.Sort();
	listBox1.Items.Clear();
	foreach(string version in versionList){
		// テキスト作成
		string style = MagSiteManLib.Util.BuildReadableVersionString(version);
		if(isVersionReady(version)){
			style += " 【ダウンロードと準備済み】";
		}
		if(version == newestVersion){
			style += " 【最新】";
		}
		// 追加
		listBox1.Items.Insert(0, new MagSiteManLib.VerListItem(style, version));
	}
}



private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e){
		try{
			reCreateList();
		}
		catch(System.Exception ex){
			System.Windows.MessageBox.Show("配布サーバーからバージョンの一覧を取得できませんでした。\r\n" + ex.Message);
		}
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
    System.Uri resourceLocater = new System.Uri("/MagSiteMan3wpf;component/downloadwindow.xaml", System.UriKind.Relative);
    
#line 1 "..\..\DownloadWindow.xaml"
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
    
    #line 20 "..\..\DownloadWindow.xaml"
    ((MagSiteMan3wpf.DownloadWindow)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
    
    #line default
    #line hidden
    return;
    case 2:
    
    #line 31 "..\..\DownloadWindow.xaml"
    ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Close_Executed);
    
    #line default
    #line hidden
    return;
    case 3:
    this.label1 = ((System.Windows.Controls.Label)(target));
    return;
    case 4:
    this.listBox1 = ((System.Windows.Controls.ListBox)(target));
    return;
    case 5:
    this.buttonDownload = ((System.Windows.Controls.Button)(target));
    
    #line 60 "..\..\DownloadWindow.xaml"
    this.buttonDownload.Click += new System.Windows.RoutedEventHandler(this.Download_Executed);
    
    #line default
    #line hidden
    return;
    case 6:
    this.buttonClose = ((System.Windows.Controls.Button)(target));
    return;
    case 7:
    this.buttonReadne = ((System.Windows.Controls.Button)(target));
    
    #line 65 "..\..\DownloadWindow.xaml"
    this.buttonReadne.Click += new System.Windows.RoutedEventHandler(this.Readme_Executed);
    
    #line default
    #line hidden
    return;
    case 8:
    this.checkBoxOverwrite = ((System.Windows.Controls.CheckBox)(target));
    return;
    }
    this._contentLoaded = true;
}
}
}

#pragma warning restore 1591
