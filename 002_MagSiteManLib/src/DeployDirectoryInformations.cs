/*
 * Persists one setting, the deployment data root folder, in a small namespaced XML file inside a
 * given directory. The constructor reads the file if it exists and otherwise leaves
 * MagSiteManDataRoot null. Callers then test IsInitialized, may assign the public field, and call
 * Update to write it back to the same path. The parameterless constructor points at
 * DataPath.Directory.
 */
using System.Text;
using System.Xml;
using System.IO;

namespace MagSiteManLib
{
    public class DeployDirectoryInformations
    {
        private const string xmlns    = "http://www.vendor.example/ns/magsiteman1/dirinfo";
        private const string filename = "DirectoryInformations.xml";

        //------------------------------------------------------------
        //  プロパティ
        //------------------------------------------------------------
        public string MagSiteManDataRoot;
        //------------------------------------------------------------
        //  メンバ変数
        //------------------------------------------------------------
        string fullpath = null;

        //------------------------------------------------------------
        //  内部メソッド
        //------------------------------------------------------------
        string safeGetInnerText(XmlDocument doc,string elementName)
        {
            // GetElementsByTagName searches the whole document, not just the root's children, and
            // matches the name only within this namespace. The first match wins, and a missing
            // element yields null.
            XmlNodeList nodelist = doc.GetElementsByTagName(elementName,xmlns);
            if (nodelist.Count == 0){ return null; }
            return nodelist[0].InnerText;
        }

        //------------------------------------------------------------
        //  データフォルダが正しく設定されているか
        //------------------------------------------------------------
        public bool IsInitialized
        {
            // False when the file was absent, when it had no documentRoot element, or when that
            // element held an empty value.
            get { return (MagSiteManDataRoot != null && MagSiteManDataRoot.Length > 0); }
        }

        //------------------------------------------------------------
        //  書き戻し
        //------------------------------------------------------------
        public void Update()
        {
            // The containing folder is created first because on a fresh profile it may not exist
            // yet, and the writer cannot open a file in a missing folder.
            Directory.CreateDirectory(Path.GetDirectoryName(fullpath));
            // The file is overwritten in place, so its previous content is replaced.
            XmlTextWriter writer = new XmlTextWriter(fullpath, System.Text.Encoding.UTF8);
            try
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("deployDirectoryInformations", xmlns);
                writer.WriteElementString("documentRoot", xmlns, MagSiteManDataRoot);
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            finally
            {
                writer.Close();
            }
        }

        //------------------------------------------------------------
        //  コンストラクタ
        //------------------------------------------------------------
        public DeployDirectoryInformations(string directory)
        {
            // fullpath is kept so that Update writes back to the same file the constructor read.
            fullpath = Path.Combine(directory, filename);
            if (File.Exists(fullpath))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while it loads.
                doc.XmlResolver = null;
                using(Stream strm = new FileStream(fullpath,FileMode.Open)){ doc.Load(strm); }
                MagSiteManDataRoot = safeGetInnerText(doc,"documentRoot");
            }
            else
            {
                MagSiteManDataRoot = null;
            }
        }
        public DeployDirectoryInformations() : this(DataPath.Directory){ }
    }
}
