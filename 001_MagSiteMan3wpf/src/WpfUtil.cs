/*
 * Fills a combo box with the version-named folders under the master root, newest first, and
 * selects the newest; each run clears and rebuilds the items.
 */
using MagSiteManLib;
using System.Windows.Controls;
using System.IO;

namespace MagSiteMan3wpf
{
    public static class WpfUtil
    {
        public static void CreateVersionList(System.Windows.Controls.ComboBox combo)
        {
            DeployDirectoryInformations dirInfo = 
                new DeployDirectoryInformations(DataPath.Directory);

            // Without a data root the combo is left as it was, keeping items from any earlier run.
            if (dirInfo.MagSiteManDataRoot == null)
            {
                return;
            }

            combo.Items.Clear();
            string[] baseDirectories = Directory.GetDirectories(
                FileLayout.GetMasterRoot(dirInfo.MagSiteManDataRoot));

            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            foreach (string d in baseDirectories)
            {
                string s = Path.GetFileName(d);
                if (Util.IsVersionNumber(s))
                {
                    list.Add(s);
                }
            }
            // Sorting compares strings, not numbers.
            list.Sort();

            foreach (string s in list)
            {
                string style = Util.BuildReadableVersionString(s);

                if (s == list[list.Count-1])
                {
                    style += " 【ダウンロード済み最新】";
                }

                // Inserting at 0 reverses the order: for sorted "1.0","1.2" the combo shows the
                // marked "1.2" first.
                combo.Items.Insert(0, new VerListItem(style, s));
            }

            if (combo.Items.Count > 0)
            {
                combo.SelectedIndex = 0;
            }
        }
    }
}
