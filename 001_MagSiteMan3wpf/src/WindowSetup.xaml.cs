/*
 * Lets the user choose the root directory under which files are kept, and saves it to the deploy
 * directory settings. Window_Loaded shows the stored value, or c:\MagSiteRoot when none is stored.
 * Ok_Executed saves only after the path is non-empty, exists and passes a test write.
 */
namespace MagSiteMan3wpf {
    
    
    /// <summary>
    /// WindowSetup
    /// </summary>
    public partial class WindowSetup : System.Windows.Window {
        
        /// <summary>
        /// WindowSetup
        /// </summary>
        public WindowSetup() {
            this.InitializeComponent();
        }

        void Close_Executed(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }
        
        void Ok_Executed(object sender, System.Windows.RoutedEventArgs e)
        {
            if (this.textBoxMagSiteRoot.Text.Trim().Length == 0)
            {
                System.Windows.MessageBox.Show("各種ファイルを保存するディレクトリが指定されていないため、変更は行われませんでした。");
                return;
            }
            if (!System.IO.Directory.Exists(this.textBoxMagSiteRoot.Text))
            {
                System.Windows.MessageBox.Show("ディレクトリ、" + this.textBoxMagSiteRoot.Text + "は見つかりません。変更は行われませんでした。");
                return;
            }
            // Any exception from the test write is shown with its full text and leaves the stored
            // root unchanged.
            try
            {
                MagSiteManLib.Util.WriteDummyDirectoryAndFile(this.textBoxMagSiteRoot.Text);
            }
            catch (System.Exception exception)
            {
                System.Windows.MessageBox.Show("正しいディレクトリを指定しているか確認して下さい。\r\n" + this.textBoxMagSiteRoot.Text + exception.ToString());
                return;
            }
            var aInfo = new MagSiteManLib.DeployDirectoryInformations(MagSiteManLib.DataPath.Directory);
            // The untrimmed text is stored, although only the trimmed text was checked for
            // emptiness.
            aInfo.MagSiteManDataRoot = this.textBoxMagSiteRoot.Text;
            aInfo.Update();
            this.Close();
        }
        
        void Window_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var aInfo = new MagSiteManLib.DeployDirectoryInformations(MagSiteManLib.DataPath.Directory);
            this.textBoxMagSiteRoot.Text = aInfo.MagSiteManDataRoot != null ? aInfo.MagSiteManDataRoot : @"c:\MagSiteRoot";
        }
    }
}
