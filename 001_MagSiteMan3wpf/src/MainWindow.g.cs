#pragma warning disable 1591

namespace MagSiteMan3wpf {
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Label label1;
        
        internal System.Windows.Controls.ListBox listBoxSites;
        
        internal System.Windows.Controls.Menu menuMain;
        
        internal System.Windows.Controls.Label label2;
        
        internal System.Windows.Controls.ComboBox comboBoxVersions;
        
        internal System.Windows.Controls.Button buttonAdd;
        
        internal System.Windows.Controls.Button buttonUp1;
        
        internal System.Windows.Controls.Button buttonUpAll;
        
        internal System.Windows.Controls.Button buttonRemove;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// MainWindow
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public MainWindow() {
            this.InitializeComponent();
        }

        private void Close_Executed(object sender, System.Windows.RoutedEventArgs e){
    this.Close();
}

private void Options_Executed(object sender, System.Windows.RoutedEventArgs e){
    WindowSetup SetupWindow = new WindowSetup();
    SetupWindow.ShowDialog();
}

private void Download_Executed(object sender, System.Windows.RoutedEventArgs e){
	DownloadWindow DLwindow = new DownloadWindow();
	DLwindow.ShowDialog();
	createVersionList();
}

private void DataDir_Executed(object sender, System.Windows.RoutedEventArgs e){
	System.Diagnostics.Process.Start(MagSiteManLib.DataPath.Directory);
}

private void createVersionList(){
	WpfUtil.CreateVersionList(comboBoxVersions);
}

private string queryMagSiteVersion(MagSiteManLib.DeployDirectoryInformations dirInfo, string siteID){
	try{
		string PublicDirForMain = MagSiteManLib.FileLayout.GetPublicDirectoryForMain(dirInfo.MagSiteManDataRoot, siteID);
		System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
		xDoc.Load(System.IO.Path.Combine(PublicDirForMain, "version.xml"));
		return xDoc.GetElementsByTagName("version", "http://www.vendor.example/xmlns/MagSiteMan/version")[0].InnerText;
	}
	catch(System.Exception){
		return "???";
	}
}

private void reloadSiteList(){
	listBoxSites.Items.Clear();

	MagSiteManLib.DeployDirectoryInformations DirInfo = new MagSiteManLib.DeployDirectoryInformations(MagSiteManLib.DataPath.Directory);

	foreach(MagSiteManLib.SiteList.VirtualInfo n in (new MagSiteManLib.SiteList(MagSiteManLib.DataPath.Directory)).GetList()){
		string listString;
		if(n is MagSiteManLib.SiteList.VirtualDirectoryInfo){
			listString = string.Format("Dir:  MagSiteVersion={0} ID={1} WebSite={2} Alias={3}",
				queryMagSiteVersion(DirInfo, n.SiteID), n.SiteID,
				((MagSiteManLib.SiteList.VirtualDirectoryInfo)n).TargetWebSite,
				((MagSiteManLib.SiteList.VirtualDirectoryInfo)n).DirectoryAlias);
		}
		else{
			listString = string.Format("Site: MagSiteVersion={0} ID={1} HostHeader={2} PortNumber={3} SiteNumber={4}",
				queryMagSiteVersion(DirInfo, n.SiteID),
				n.SiteID,
				((MagSiteManLib.SiteList.VirtualWebSiteInfo)n).HostHeader,
				((MagSiteManLib.SiteList.VirtualWebSiteInfo)n).PortNumber,
				((MagSiteManLib.SiteList.VirtualWebSiteInfo)n).SiteNumber
				);
		}
		MagSiteManLib.VerListItem verItem = new MagSiteManLib.VerListItem( listString, n.SiteID);
		listBoxSites.Items.Add(verItem);
	}
}

private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e){
	MagSiteManLib.SiteList siteInfo = new MagSiteManLib.SiteList(MagSiteManLib.DataPath.Directory);
	MagSiteManLib.DeployDirectoryInformations dirInfo = new MagSiteManLib.DeployDirectoryInformations(MagSiteManLib.DataPath.Directory);
	if(!dirInfo.IsInitialized){
		System.Windows.MessageBox.Show("各種ファイルを保存するディレクトリ、または使用するMagSiteDistサーバのURLの設定が行われていません。これらを設定しない限り、その他の全て操作を行うことはできません。");
	}
	createVersionList();
	reloadSiteList();
}

private void buttonAdd_Click(object sender, System.Windows.RoutedEventArgs e){
	NewWindow NewSiteWindow = new NewWindow();
	NewSiteWindow.ShowDialog();
	reloadSiteList();
}

private void buttonUp1_Click(object sender, System.Windows.RoutedEventArgs e){
	if(comboBoxVersions.SelectedItem == null){
		System.Windows.MessageBox.Show("バージョンが指定されていません。バージョンアップは行われませんでした。");
		return;
	}
	if(listBoxSites.SelectedItem == null){
		System.Windows.MessageBox.Show("バージョン対象MagSiteサイトが指定されていません。バージョンアップは行われませんでした。");
		return;
	}
	System.Windows.MessageBoxResult r  = System.Windows.MessageBox.Show("本当にバージョンアップしますか?", this.Title, System.Windows.MessageBoxButton.YesNo);
	if(r != System.Windows.MessageBoxResult.Yes){
		return;
	}
	MagSiteManLib.DeployDirectoryInformations DeployDirectory = new MagSiteManLib.DeployDirectoryInformations();
	string targetSite = ((MagSiteManLib.VerListItem)(listBoxSites.SelectedItem)).version;
	string publicDir = MagSiteManLib.FileLayout.GetPublicDirectoryForMain(DeployDirectory.MagSiteManDataRoot, targetSite);
	string masterDir = MagSiteManLib.FileLayout.GetMasterDirectoryWithoutCreateDirectory(
		DeployDirectory.MagSiteManDataRoot,
		((MagSiteManLib.VerListItem)comboBoxVersions.SelectedItem).version);
	MagSiteManLib.Util.RecursiveFileCopy(masterDir, publicDir);
	System.Windows.MessageBox.Show("バージョンアップが行われました。");
	reloadSiteList();
}

private void buttonUpAll_Click(object sender, System.Windows.RoutedEventArgs e){
	if(comboBoxVersions.SelectedItem == null){
		System.Windows.MessageBox.Show("バージョンが指定されていません。バージョンアップは行われませんでした。");
		return;
	}
	System.Windows.MessageBoxResult r  = System.Windows.MessageBox.Show("本当に全サイトをバージョンアップしますか?", this.Title, System.Windows.MessageBoxButton.YesNo);
	if(r != System.Windows.MessageBoxResult.Yes){
		return;
	}

	MagSiteManLib.DeployDirectoryInformations DeployDirectory = new MagSiteManLib.DeployDirectoryInformations();
	MagSiteManLib.SiteList sites = new MagSiteManLib.SiteList();

	string masterDir = MagSiteManLib.FileLayout.GetMasterDirectoryWithoutCreateDirectory(
		DeployDirectory.MagSiteManDataRoot,
		((MagSiteManLib.VerListItem)comboBoxVersions.SelectedItem).version);

	foreach(MagSiteManLib.SiteList.VirtualInfo n in sites.GetList()){
		string publicDir = MagSiteManLib.FileLayout.GetPublicDirectoryForMain(DeployDirectory.MagSiteManDataRoot, n.SiteID);
		MagSiteManLib.Util.RecursiveFileCopy(masterDir, publicDir);
	}
	reloadSiteList();
	System.Windows.MessageBox.Show("全サイトのバージョンアップが行われました。");
}

private void buttonRemove_Click(object sender, System.Windows.RoutedEventArgs e){
	if(listBoxSites.SelectedItem == null){
		System.Windows.MessageBox.Show("削除するMagSiteサイトが指定されていません。削除は行われませんでした。");
		return;
	}
	System.Windows.MessageBoxResult r  = System.Windows.MessageBox.Show(listBoxSites.SelectedItem.ToString() + "を本当に削除しますか?", this.Title, System.Windows.MessageBoxButton.YesNo);
	if(r != System.Windows.MessageBoxResult.Yes){
		return;
	}
	string targetID = ((MagSiteManLib.VerListItem)listBoxSites.SelectedItem).version;
	MagSiteManLib.SiteList siteInfo = new MagSiteManLib.SiteList();
	MagSiteManLib.SiteList.VirtualInfo Info = null;
	foreach(MagSiteManLib.SiteList.VirtualInfo n in siteInfo.GetList()){
		if(n.SiteID.ToLower() == targetID.ToLower()){
			Info = n;
			break;
		}
	}
	if(Info == null){
		System.Windows.MessageBox.Show("管理ID: " + targetID + "は、管理情報に登録されていません。削除は行われませんでした。");
		return;
	}
	
	// IISからバーチャルディレクトリ/WEBサイトをできる限り削除する
	try{
		using(Microsoft.Web.Administration.ServerManager iisMan = new Microsoft.Web.Administration.ServerManager()){
			
			if(Info is MagSiteManLib.SiteList.VirtualDirectoryInfo){
				MagSiteManLib.SiteList.VirtualDirectoryInfo info2 = (MagSiteManLib.SiteList.VirtualDirectoryInfo)Info;
				Microsoft.Web.Administration.Application mainApp = iisMan.Sites[info2.TargetWebSite].Applications["/" + info2.DirectoryAlias];
			
				iisMan.Sites[info2.TargetWebSite].Applications.Remove(mainApp);
			}
			else{
				MagSiteManLib.SiteList.VirtualWebSiteInfo info2 = (MagSiteManLib.SiteList.VirtualWebSiteInfo)Info;
				Microsoft.Web.Administration.Site webSite = iisMan.Sites[info2.SiteNumber];
				iisMan.Sites.Remove(webSite);
			}
			iisMan.CommitChanges();
		}
	}
	catch(System.Exception ex){
		System.Windows.MessageBox.Show(ex.ToString());
	}
	
	// 管理情報からIDを削除する
	siteInfo.Delete(Info.SiteID);
	siteInfo.Update();
	
	reloadSiteList();
	
	MagSiteManLib.DeployDirectoryInformations dirInfo = new MagSiteManLib.DeployDirectoryInformations();
	
	// 各ディレクトリは削除せず、残されたディレクトリを表示して終了
	System.Windows.MessageBox.Show(
		 "削除が完了しました。" + "\r\n" +
		 "以下のディレクトリは削除されずに残されています。これを保存するかこのまま消去するか決定後にバックアップまたは削除を行ってください。" + "\r\n" +
		 MagSiteManLib.FileLayout.GetPrivateDirectory(dirInfo.MagSiteManDataRoot, Info.SiteID) + "\r\n" +
		 "\r\n" +
		 MagSiteManLib.FileLayout.GetPublicDirectory( dirInfo.MagSiteManDataRoot, Info.SiteID) + "\r\n"
		);
}
private void About_Executed(object sender, System.Windows.RoutedEventArgs e){
	FormAbout formAbout = new FormAbout();
	formAbout.ShowDialog();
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
    System.Uri resourceLocater = new System.Uri("/MagSiteMan3wpf;component/mainwindow.xaml", System.UriKind.Relative);
    
#line 1 "..\..\MainWindow.xaml"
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
    
    #line 22 "..\..\MainWindow.xaml"
    ((MagSiteMan3wpf.MainWindow)(target)).Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
    
    #line default
    #line hidden
    return;
    case 2:
    
    #line 35 "..\..\MainWindow.xaml"
    ((System.Windows.Input.CommandBinding)(target)).Executed += new System.Windows.Input.ExecutedRoutedEventHandler(this.Close_Executed);
    
    #line default
    #line hidden
    return;
    case 3:
    this.label1 = ((System.Windows.Controls.Label)(target));
    return;
    case 4:
    this.listBoxSites = ((System.Windows.Controls.ListBox)(target));
    return;
    case 5:
    this.menuMain = ((System.Windows.Controls.Menu)(target));
    return;
    case 6:
    
    #line 43 "..\..\MainWindow.xaml"
    ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.Download_Executed);
    
    #line default
    #line hidden
    return;
    case 7:
    
    #line 44 "..\..\MainWindow.xaml"
    ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.Options_Executed);
    
    #line default
    #line hidden
    return;
    case 8:
    
    #line 49 "..\..\MainWindow.xaml"
    ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.DataDir_Executed);
    
    #line default
    #line hidden
    return;
    case 9:
    
    #line 54 "..\..\MainWindow.xaml"
    ((System.Windows.Controls.MenuItem)(target)).Click += new System.Windows.RoutedEventHandler(this.About_Executed);
    
    #line default
    #line hidden
    return;
    case 10:
    this.label2 = ((System.Windows.Controls.Label)(target));
    return;
    case 11:
    this.comboBoxVersions = ((System.Windows.Controls.ComboBox)(target));
    return;
    case 12:
    this.buttonAdd = ((System.Windows.Controls.Button)(target));
    
    #line 71 "..\..\MainWindow.xaml"
    this.buttonAdd.Click += new System.Windows.RoutedEventHandler(this.buttonAdd_Click);
    
    #line default
    #line hidden
    return;
    case 13:
    this.buttonUp1 = ((System.Windows.Controls.Button)(target));
    
    #line 72 "..\..\MainWindow.xaml"
    this.buttonUp1.Click += new System.Windows.RoutedEventHandler(this.buttonUp1_Click);
    
    #line default
    #line hidden
    return;
    case 14:
    this.buttonUpAll = ((System.Windows.Controls.Button)(target));
    
    #line 73 "..\..\MainWindow.xaml"
    this.buttonUpAll.Click += new System.Windows.RoutedEventHandler(this.buttonUpAll_Click);
    
    #line default
    #line hidden
    return;
    case 15:
    this.buttonRemove = ((System.Windows.Controls.Button)(target));
    
    #line 74 "..\..\MainWindow.xaml"
    this.buttonRemove.Click += new System.Windows.RoutedEventHandler(this.buttonRemove_Click);
    
    #line default
    #line hidden
    return;
    }
    this._contentLoaded = true;
}
}
}

#pragma warning restore 1591
