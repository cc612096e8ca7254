/*
 * Creates a new MagSite instance on local IIS, either as a new web site or as an application under
 * an existing site, from what the user types into this window. Window_Loaded fills the controls
 * with defaults and with the IIS site and application pool lists. Create_Executed checks the
 * inputs shared by both modes and hands off to ButtonNewSite_Click or ButtonNewDir_Click according
 * to the mode combo box. Each of those checks its own fields, calls newCommon to copy the chosen
 * version's master files and write the auth and customize XML, configures IIS through
 * ServerManager and commits, and only then records the new entry in the SiteList; the window
 * closes only when that path returns true.
 */
namespace MagSiteMan3wpf {
    using System.Linq;
    
    
    /// <summary>
    /// NewWindow
    /// </summary>
    public partial class NewWindow : System.Windows.Window {
        
        /// <summary>
        /// NewWindow
        /// </summary>
        public NewWindow() {
            this.InitializeComponent();
        }

        void Close_Executed(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
        
        /// <summary>
        /// The common checks run in this order, and each failure shows a message and returns with
        /// nothing written. The checks for one mode run later inside ButtonNewSite_Click or
        /// ButtonNewDir_Click, so a missing port or alias is reported only after all of these pass.
        /// </summary>
        void Create_Executed(object sender, System.Windows.RoutedEventArgs e)
        {
            System.String aID = this.textBoxAdminId.Text.Trim();
            if (aID.Length == 0)
            {
                System.Windows.MessageBox.Show("管理IDが入力されていません。新規作成は行われませんでした。");
                return;
            }
            if (MagSiteManLib.Util.IsValidID(aID) == false)
            {
                System.Windows.MessageBox.Show(this.textBoxAdminId.Text + "は、管理IDとして不適当です。1文字以上の半角英数字のみで記述してください。新規作成は行われませんでした。");
                return;
            }
            // A SiteList is built from DataPath.Directory just for the duplicate check; the mode
            // methods build their own again before adding the new entry.
            MagSiteManLib.SiteList aList = new MagSiteManLib.SiteList(MagSiteManLib.DataPath.Directory);
            if (aList.IsSiteID(aID))
            {
                System.Windows.MessageBox.Show("管理ID: " + aID + "は、既に使用されています。別のIDを指定してください。なお、アルファベット大文字小文字は区別されません。新規作成は行われませんでした。");
                return;
            }
            if (this.textBoxMasterId.Text.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("マスター認証IDが入力されていません。新規作成は行われませんでした。");
                return;
            }
            if (this.comboBoxVersions.SelectedItem == null)
            {
                System.Windows.MessageBox.Show("MagSiteバージョンが指定されていません。新規作成は行われませんでした。");
                return;
            }

            // Index 0 of comboBoxMode selects a new web site, and any other index selects an
            // application under an existing site, as IsSite tests. A false return keeps the window
            // open so the user can correct the field.
            if (IsSite())
            {
                if (ButtonNewSite_Click()== false) { return; }
            }
            else
            {
                if (ButtonNewDir_Click()== false) { return; }
            }
            this.Close();
        }


        /// <summary>
        /// 初期化動作
        /// </summary>
        void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // create site & virtual dir
            this.comboBoxMode.Items.Clear();
            // The order of these two items matters: IsSite treats index 0 as site mode, so
            // inserting or reordering items changes which path Create_Executed takes.
            this.comboBoxMode.Items.Add("仮想サイト");
            this.comboBoxMode.Items.Add("仮想ディレクトリ");
            this.comboBoxMode.SelectedIndex = 0;

            // バージョンの抽出
            WpfUtil.CreateVersionList(this.comboBoxVersions);

            // 管理IDの初期値
            this.textBoxAdminId.Text = new MagSiteManLib.SiteList(MagSiteManLib.DataPath.Directory).GetNewSiteID();

            // 親ウェブのリストアップ
            this.comboBoxWebSites.Items.Clear();
            Microsoft.Web.Administration.ServerManager aManager = new Microsoft.Web.Administration.ServerManager();
            foreach (Microsoft.Web.Administration.Site site in aManager.Sites)
            {
                if (site.Schema.Name == "site")
                {
                    this.comboBoxWebSites.Items.Add(site.Name);
                }
            }
            // With no sites listed, the combo box stays unselected, and ButtonNewDir_Click then
            // refuses to create an application.
            if (this.comboBoxWebSites.Items.Count > 0) { this.comboBoxWebSites.SelectedIndex = 0; }
            // 仮想ディレクトリのパスの初期値
            this.textBoxVDirAlias.Text = this.textBoxAdminId.Text;

            this.textBoxHostHeader.Text = "rewrite.here.example.com";

            this.textBoxPortNumber.Text = "80";

            // application pool
            this.comboBoxAppPool.Items.Clear();
            foreach (Microsoft.Web.Administration.ApplicationPool aPool in aManager.ApplicationPools)
            {
                this.comboBoxAppPool.Items.Add(aPool.Name);
                // Every pool is listed, but the selection moves to each pool whose name contains
                // "4.0" and not "Classic", so the last such pool wins. For pools "A 4.0", "B 4.0
                // Classic" and "C 4.0", the selection ends on "C 4.0". If none matches, no pool is
                // selected.
                if (aPool.Name.Contains("4.0") && !aPool.Name.Contains("Classic"))
                {
                    this.comboBoxAppPool.SelectedIndex = this.comboBoxAppPool.Items.Count - 1;
                }
            }
            aManager.Dispose();
        }

        private void comboBoxMode_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Site mode enables the host header and port fields, and directory mode enables the
            // parent site list and alias. Disabled fields keep their text, but the other mode's
            // method does not read them.
            bool aIsSite = this.IsSite();
            this.comboBoxWebSites.IsEnabled = !aIsSite;
            this.textBoxHostHeader.IsEnabled = aIsSite;
            this.textBoxPortNumber.IsEnabled = aIsSite;
            this.textBoxVDirAlias.IsEnabled = !aIsSite;
        }

        private bool IsSite()
        {
            return this.comboBoxMode.SelectedIndex == 0;
        }

        /// <summary>
        /// Prepares the files for a new instance. It copies the master tree for versionNumber into
        /// physicalPathForMain and makes sure physicalPathForExt exists. It then writes
        /// auth\master.xml under the private directory for newMagSiteID, with masterID in its id
        /// element, and customize.xml in the public directory, naming that private directory and
        /// physicalPathForExt. Both callers run this before any IIS change, so the paths given to
        /// IIS already hold the copied files.
        /// </summary>
        private void newCommon(MagSiteManLib.DeployDirectoryInformations dirInfo, System.String physicalPathForMain, System.String physicalPathForExt, string newMagSiteID,string versionNumber,string masterID)
        {
            string aMasterDir =
                MagSiteManLib.FileLayout.GetMasterDirectoryWithoutCreateDirectory(dirInfo.MagSiteManDataRoot, versionNumber);
            // 物理パスにマスターをコピー(物理パスは新規ディレクトリを生成し、パーミッション再設定をする)
            MagSiteManLib.Util.RecursiveFileCopy(aMasterDir, physicalPathForMain);
            if (!System.IO.Directory.Exists(physicalPathForExt))
            {
                System.IO.Directory.CreateDirectory(physicalPathForExt);
            }
            // 認証情報を書き込む。
            string aAuthXMLPath = System.IO.Path.Combine(MagSiteManLib.FileLayout.GetPrivateDirectory(dirInfo.MagSiteManDataRoot, newMagSiteID), @"auth\master.xml");
            // XmlTextWriter opens the file through a file stream, which fails if the auth folder
            // does not exist yet, so the folder is created first.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(aAuthXMLPath));
                System.Xml.XmlTextWriter aWriter1 = new System.Xml.XmlTextWriter(aAuthXMLPath, System.Text.Encoding.UTF8);
                try
                {
                    aWriter1.WriteStartDocument();
                    aWriter1.WriteStartElement("authInfo", "http://www.maker.example/ns/magsite1/auth");
                    aWriter1.WriteElementString("id", "http://www.maker.example/ns/magsite1/auth", masterID);
                }
                finally
                {
                    // Close ends any still-open elements, so the document is complete without a
                    // WriteEndElement call, and the finally releases the file even if a write
                    // throws.
                    aWriter1.Close();
                }

            // customize.xmlを作る
            string aCustomizeXMLPath = System.IO.Path.Combine(MagSiteManLib.FileLayout.GetPublicDirectory(dirInfo.MagSiteManDataRoot, newMagSiteID), "customize.xml");
            // Unlike the auth file, no folder is created here, so the public directory for the ID
            // must already exist when this runs.
            System.Xml.XmlTextWriter aWriter2 = new System.Xml.XmlTextWriter(aCustomizeXMLPath, System.Text.Encoding.UTF8);
            try
            {
                aWriter2.WriteStartDocument();
                aWriter2.WriteStartElement("settings", "http://www.maker.example/ns/magsite1/customize");
                aWriter2.WriteElementString("dataDirectory", "http://www.maker.example/ns/magsite1/customize", MagSiteManLib.FileLayout.GetPrivateDirectory(dirInfo.MagSiteManDataRoot, newMagSiteID));
                aWriter2.WriteElementString("externalDocumentRootDirectory", "http://www.maker.example/ns/magsite1/customize", physicalPathForExt);
            }
            finally
            {
                aWriter2.Close();
            }
        }

        /// <summary>
        /// Directory mode adds an IIS application, named "/" plus the alias, under the chosen
        /// parent site and points it at the copied main folder. It returns false, with nothing
        /// written, when the alias or parent site is missing. It returns true after IIS is
        /// committed and the SiteList is updated.
        /// </summary>
        bool ButtonNewDir_Click()
        {
            // 管理IDの取得
            System.String aID = this.textBoxAdminId.Text.Trim();

            MagSiteManLib.SiteList aList = new MagSiteManLib.SiteList(MagSiteManLib.DataPath.Directory);
            // 仮想ディレクトリのパスの取得
            System.String aVDir = this.textBoxVDirAlias.Text.Trim();
            if (aVDir.Length == 0)
            {
                System.Windows.MessageBox.Show("仮想ディレクトリのalias名が入力されていません。新規作成は行われませんでした。");
                return false;
            }
            // With no parent website chosen, nothing is written.
            if (this.comboBoxWebSites.SelectedItem == null)
            {
                System.Windows.MessageBox.Show("親ウェブサイトが指定されていません。新規作成は行われませんでした。");
                return false;
            }
            MagSiteManLib.DeployDirectoryInformations aDeployDirInfo = new MagSiteManLib.DeployDirectoryInformations();
            // 物理パスの取得
            System.String aPhysicalPathForMain = MagSiteManLib.FileLayout.GetPublicDirectoryForMain(aDeployDirInfo.MagSiteManDataRoot, aID);
            System.String aPhysicalPathForExt = MagSiteManLib.FileLayout.GetPublicDirectoryForExternal(aDeployDirInfo.MagSiteManDataRoot, aID);
            this.newCommon(aDeployDirInfo, aPhysicalPathForMain, aPhysicalPathForExt, aID, ((MagSiteManLib.VerListItem)this.comboBoxVersions.SelectedItem).version, this.textBoxMasterId.Text.Trim());

            Microsoft.Web.Administration.ServerManager aManager = new Microsoft.Web.Administration.ServerManager();
            // The site is looked up by the selected name in a freshly loaded configuration; First
            // throws if no site of that name exists there.
            var aSite = aManager.Sites.First(s => s.Name == (string)this.comboBoxWebSites.SelectedValue);
            Microsoft.Web.Administration.Application aVDirEntry = aSite.Applications.Add("/" + aVDir, aPhysicalPathForMain);
            // 匿名・IWA認証
            Microsoft.Web.Administration.Configuration aConfig = aManager.GetApplicationHostConfiguration();
            // The location path is the parent site name and the alias joined by a slash, e.g.
            // "Web1/m002", so both authentication settings apply only to the new application and
            // not to the whole parent site.
            Microsoft.Web.Administration.ConfigurationSection aConfSectionAnonymous = aConfig.GetSection("system.webServer/security/authentication/anonymousAuthentication", this.comboBoxWebSites.SelectedItem.ToString() + "/" + aVDir);
            // enable anonymous
            aConfSectionAnonymous["enabled"] = true;
            Microsoft.Web.Administration.ConfigurationSection aConfSectionWindows = aConfig.GetSection("system.webServer/security/authentication/windowsAuthentication",this.comboBoxWebSites.SelectedItem.ToString() + "/" + aVDir);
            // enable IWA
            aConfSectionWindows["enabled"] = true;
            // The pool combo box's Text is used, so the pool shown as selected after Window_Loaded
            // is the one assigned.
            aVDirEntry.ApplicationPoolName = this.comboBoxAppPool.Text;
            // for normal free resize 
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(aPhysicalPathForExt, "resize"));
            // for attached file
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(aPhysicalPathForExt, "attach"));
            // for text data
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(aPhysicalPathForExt, "text"));
            // Each of /resize, /attach and /text under the application serves the like-named
            // subfolder of the external root, which lies apart from the copied main folder.
            aVDirEntry.VirtualDirectories.Add("/resize", System.IO.Path.Combine(aPhysicalPathForExt, "resize"));
            aVDirEntry.VirtualDirectories.Add("/attach", System.IO.Path.Combine(aPhysicalPathForExt, "attach"));
            aVDirEntry.VirtualDirectories.Add("/text", System.IO.Path.Combine(aPhysicalPathForExt, "text"));

            // None of the IIS changes above take effect until CommitChanges writes the
            // configuration. The SiteList entry is added only after this call, so a throw here
            // leaves the list without the new ID.
            aManager.CommitChanges();
            aManager.Dispose();
            // The alias is read again from the text box and trimmed the same way as aVDir, so the
            // recorded alias matches the IIS path.
            aList.AddVirtualDirectory(aID,this.comboBoxWebSites.SelectedItem.ToString(), this.textBoxVDirAlias.Text.Trim());
            aList.Update();
            return true;
        }

        /// <summary>
        /// Site mode validates the host header and port. It then creates an IIS site, named by the
        /// admin ID, that serves the copied main folder and has the same authentication and virtual
        /// folders as directory mode.
        /// </summary>
        bool ButtonNewSite_Click()
        {
            // 管理IDの取得
            System.String aID = this.textBoxAdminId.Text.Trim();

            // new site name
            System.String aHostHeader = this.textBoxHostHeader.Text.Trim();
            if (aHostHeader.Length == 0)
            {
                System.Windows.MessageBox.Show("ホストヘッダーが入力されていません。新規作成は行われませんでした。");
                return false;
            }
            System.String aPortNumberStr = this.textBoxPortNumber.Text.Trim();
            if (aPortNumberStr.Length == 0)
            {
                System.Windows.MessageBox.Show("ポート番号が入力されていません。新規作成は行われませんでした。");
                return false;
            }
            int aPortNumber;
            // The value must parse as an int. For example, "8080" parses to 8080.
            if (System.Int32.TryParse(aPortNumberStr, out aPortNumber) == false)
            {
                System.Windows.MessageBox.Show("ポート番号は半角文字の10進数で入力する必要があります。新規作成は行われませんでした。");
                return false;
            }
            // IIS takes ports 1 to 65535 only, so any other port is rejected before files are copied.
            if (aPortNumber < 1 || aPortNumber > System.Net.IPEndPoint.MaxPort)
            {
                System.Windows.MessageBox.Show("ポート番号は1から65535の範囲で入力する必要があります。新規作成は行われませんでした。");
                return false;
            }

            MagSiteManLib.SiteList aList = new MagSiteManLib.SiteList(MagSiteManLib.DataPath.Directory);
            MagSiteManLib.DeployDirectoryInformations aDeployDirInfo = new MagSiteManLib.DeployDirectoryInformations();
            // 物理パスの取得
            System.String aPhysicalPathForMain = MagSiteManLib.FileLayout.GetPublicDirectoryForMain(aDeployDirInfo.MagSiteManDataRoot,aID);
            System.String aPhysicalPathForExt = MagSiteManLib.FileLayout.GetPublicDirectoryForExternal(aDeployDirInfo.MagSiteManDataRoot,aID);
            this.newCommon(aDeployDirInfo, aPhysicalPathForMain, aPhysicalPathForExt,aID,((MagSiteManLib.VerListItem)this.comboBoxVersions.SelectedItem).version, this.textBoxMasterId.Text.Trim());
            
            Microsoft.Web.Administration.ServerManager aManager = new Microsoft.Web.Administration.ServerManager();
            Microsoft.Web.Administration.Site aSite = aManager.Sites.Add(aID, @"http", "*:" + aPortNumber.ToString() + ":" + aHostHeader, aPhysicalPathForMain);
            // 匿名・IWA認証
            Microsoft.Web.Administration.Configuration aConfig = aManager.GetApplicationHostConfiguration();
            var aConfSectionAnonymous = aConfig.GetSection("system.webServer/security/authentication/anonymousAuthentication", aID);
            // enable anonymous
            aConfSectionAnonymous["enabled"] = true;
            var aConfSectionWindows = aConfig.GetSection("system.webServer/security/authentication/windowsAuthentication", aID);
            // enable IWA
            aConfSectionWindows["enabled"] = true;
            // Sites.Add creates the site with one root application at the given physical path, so
            // First returns that root application, which then gets the pool and the virtual
            // folders.
            Microsoft.Web.Administration.Application aNewSite = aSite.Applications.First();
            aNewSite.ApplicationPoolName = this.comboBoxAppPool.Text;
            // for normal free resize 
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(aPhysicalPathForExt, "resize"));
            // for attached file
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(aPhysicalPathForExt, "attach"));
            // for text data
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(aPhysicalPathForExt, "text"));
            aNewSite.VirtualDirectories.Add("/resize", System.IO.Path.Combine(aPhysicalPathForExt, "resize"));
            aNewSite.VirtualDirectories.Add("/attach", System.IO.Path.Combine(aPhysicalPathForExt, "attach"));
            aNewSite.VirtualDirectories.Add("/text", System.IO.Path.Combine(aPhysicalPathForExt, "text"));

            aManager.CommitChanges();
            aManager.Dispose();
            // The port is stored as the trimmed text the user typed, not as the parsed number, so
            // "0080" is recorded as "0080" while IIS is bound to port 80.
            aList.AddVirtualWebSite(aID, aHostHeader, aPortNumberStr, aID);
            aList.Update();
            return true;
        }

    }
}
