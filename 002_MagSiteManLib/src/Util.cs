/*
 * Static helpers for deployment. They probe whether a folder is writable by creating a test folder
 * and file, expand a zip into a version's master folder and stamp it with a version.xml, and
 * validate version numbers and IDs one character at a time. They also format a version for display
 * and copy a folder tree.
 */
using System;
using System.Text;
using System.IO;
using SimpleCharTestLib;
using System.Xml;
using AZipWrapper;

namespace MagSiteManLib
{
    public class Util
    {
        public static void WriteDummyFile(string filename)
        {
            using (StreamWriter writer = new StreamWriter(filename))
            {
                // The two lines are a notice saying the file exists for a write-permission check
                // and may be deleted.
                writer.WriteLine("これは書き込み権限チェックのために書き込まれたファイルです。");
                writer.WriteLine("削除しても問題ありませんが、権限の確認が実行されると再作成されます。");
            }
        }

        public static void WriteDummyDirectoryAndFile(string directory)
        {
            string dumdirname = Path.Combine(directory, "writetest.dir");
            string dumfilename = Path.Combine(dumdirname, "writetest.txt");
            // Any earlier test folder is removed with its contents first, so each check really
            // creates a folder and a file. A failure in any step reaches the caller as an
            // exception.
            if (Directory.Exists(dumdirname)) { Directory.Delete(dumdirname, true); }
            Directory.CreateDirectory(dumdirname);
            WriteDummyFile(dumfilename);
        }

        public static void CreateMasterImage(string deployDirectory, string version, string zipFileName, DateTime generatedDate)
        {
            // 取得
            string masterdir = FileLayout.GetMasterDirectory(deployDirectory, version);
            // GetMasterDirectory has already created the folder, so this call has no further
            // effect.
            Directory.CreateDirectory(masterdir);
            ZipWrapper.UnzipDirectory(masterdir, zipFileName);

            // バージョンファイルを作成
            string verFileName = Path.Combine(masterdir, "version.xml");
            XmlTextWriter writer = new XmlTextWriter(verFileName, System.Text.Encoding.UTF8);
            try
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("versionInfo", "http://www.vendor.example/xmlns/MagSiteMan/version");
                writer.WriteElementString("version"      , "http://www.vendor.example/xmlns/MagSiteMan/version", version);
                // The date is stored as a 14-digit string running from the year down to the
                // seconds, with no separators.
                writer.WriteElementString("generatedDate", "http://www.vendor.example/xmlns/MagSiteMan/version", generatedDate.ToString("yyyyMMddHHmmss"));
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            finally 
            {
                writer.Close();
            }
        }

        public static bool IsVersionNumber(string name)
        {
            // Empty names are rejected, and otherwise every character must pass the digit test, so
            // "304" qualifies while "3.04" does not.
            if (name.Length == 0)
            {
                return false;
            }
            foreach(char c in name)
            {
                if (!SimpleCharTest.IsDigit(c)){ return false; }
            }
            return true;
        }

        public static string BuildReadableVersionString(string version)
        {
            // Inserts a dot after the first character, so "304" becomes "Version 3.04". The input
            // needs at least one character, or Substring throws.
            return "Version " + version.Substring(0, 1) + "." + version.Substring(1);
        }

        public static bool IsValidID(string id)
        {
            // The empty string is rejected explicitly because the loop below would accept it.
            if (id == "") { return false; }
            foreach (char c in id)
            {
                if (!SimpleCharTest.IsAlphaOrDigit(c)) { return false; }
            }
            return true;
        }

        public static void RecursiveFileCopy(string srcDirectory, string dstDirectory)
        {
            if (!Directory.Exists(dstDirectory)) { Directory.CreateDirectory(dstDirectory); }

            // src 直下のファイルをコピー
            string[] srcFiles = Directory.GetFiles(srcDirectory);
            foreach (string f in srcFiles)
            {
                // Files that already exist at the destination are overwritten. Files in
                // dstDirectory that have no counterpart in the source are left alone.
                File.Copy(f, Path.Combine(dstDirectory, Path.GetFileName(f)), true);
            }

            // src 直下のフォルダを再帰的に処理
            string[] srcFolders = Directory.GetDirectories(srcDirectory);
            foreach (string d in srcFolders)
            {
                // Each subfolder is copied depth-first into a folder of the same name, which the
                // recursive call creates if needed.
                RecursiveFileCopy(d, Path.Combine(dstDirectory, Path.GetFileName(d)));
            }
        }
    }
}
