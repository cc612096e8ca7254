/*
 * Keeps the registry of deployed sites as a list of entries, each either a virtual directory under
 * an existing web site or a separate web site, and stores it as a namespaced XML file. The
 * constructor loads the file from the given folder or starts empty. The Add and Delete methods
 * change the in-memory list, and Update writes the whole list back through a temporary file while
 * keeping the previous file as a backup. GetList hands out the live list itself, so edits made
 * through it are saved by Update too. Site IDs are compared without regard to case throughout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Xml;
using System.IO;

namespace MagSiteManLib
{
    public class SiteList
    {
        private const string xmlns = "http://www.vendor.example/ns/magsiteman1/sitelist";
        private const string filename = "SiteList.xml";

        //------------------------------------------------------------
        //  Pubclic Calss
        //------------------------------------------------------------
        public class VirtualInfo
        {
            /// <summary>
            /// Key shared by both kinds of entry; lookups and deletes match it ignoring case.
            /// </summary>
            public string SiteID;
        }
        public class VirtualDirectoryInfo : VirtualInfo
        {
            public string TargetWebSite;
            public string DirectoryAlias;
        }
        public class VirtualWebSiteInfo : VirtualInfo
        {
            public string HostHeader;
            /// <summary>
            /// Port and site numbers are kept as text, exactly as read from and written to the
            /// file.
            /// </summary>
            public string PortNumber;
            public string SiteNumber;
        }

        //------------------------------------------------------------
        //  メンバ変数
        //------------------------------------------------------------
        ArrayList list = new ArrayList();
        /// <summary>
        /// Path of the XML file, fixed in the constructor. Update writes back here and derives its
        /// temporary and backup file names from it.
        /// </summary>
        string fullpath = null;

        //------------------------------------------------------------
        //  公開メソッド
        //------------------------------------------------------------
        public ArrayList GetList()
        {
            // Returns the same list instance, not a copy.
            return list;
        }

        //------------------------------------------------------------
        //  内部メソッド
        //------------------------------------------------------------

        /*
         * パーサより、指定される情報を取り出す
         * 
         *    XmlNamespaceManager nsmgr       : 名前空間管理マネージャ
         *    XmlNode             parent      : 要素
         *    String              elementName : 取り出す要素名
         *    
         *    String              戻り値       : 取り出し結果
         */
        string safeGetInnerText(XmlNamespaceManager nsmgr,XmlNode parent,string elementName)
        {
            // elementName is an XPath relative to parent that uses the "p" prefix registered in
            // the constructor. An attribute path such as @siteID returns the attribute's value.
            // Only the first match counts, and no match yields null.
            XmlNodeList nodelist = parent.SelectNodes(elementName, nsmgr);
            if (nodelist.Count == 0){ return null; }
            return nodelist[0].InnerText;
        }

        //------------------------------------------------------------
        //  IDが登録済みかどうか
        //------------------------------------------------------------
        public bool IsSiteID(string siteID) 
        {
            foreach(VirtualInfo i in list)
            {
                // Both sides are lowercased, so MagSite0001 and magsite0001 count as the same ID.
                // The method scans the entries one by one.
                if (i.SiteID.ToLower() == siteID.ToLower()) { return true; }
            }
            return false;
        }

        //------------------------------------------------------------
        //  未使用IDの取得
        //------------------------------------------------------------
        public string GetNewSiteID()
        {
            // Tries magSite0001, magSite0002 and so on, and returns the first one that is not
            // registered; with 0001 and 0002 taken it returns magSite0003. Past 9999 the number
            // simply grows to more digits.
            int num = 1;
            while (true)
            {
                string wk = String.Format("magSite{0:0000}", num);
                if (!IsSiteID(wk)) { return wk; }
                num++;
            }
        }
        
        //------------------------------------------------------------
        //  仮想ディレクトリの追加
        //------------------------------------------------------------
        public void AddVirtualDirectory(string siteID, string targetWebSite, string directoryAlias)
        {
            VirtualDirectoryInfo info = new VirtualDirectoryInfo();
            info.SiteID = siteID;
            info.TargetWebSite = targetWebSite;
            info.DirectoryAlias = directoryAlias;
            // Duplicate IDs are not rejected here; IsSiteID is the way to test for one beforehand.
            list.Add(info);
        }

        //------------------------------------------------------------
        //  Webサイトの追加
        //------------------------------------------------------------
        public void AddVirtualWebSite(string siteID, string hostHeader, string portNumber, string siteNumber)
        {
            VirtualWebSiteInfo info = new VirtualWebSiteInfo();
            info.SiteID = siteID;
            info.HostHeader = hostHeader;
            info.PortNumber = portNumber;
            info.SiteNumber = siteNumber;
            list.Add(info);
        }

        //------------------------------------------------------------
        //  削除
        //------------------------------------------------------------
        public void Delete(string siteID)
        {
            foreach(VirtualInfo i in list)
            {
                // Removes only the first matching entry. The break leaves the loop right after
                // Remove, before the enumerator would touch the changed list. An unknown ID leaves
                // the list unchanged.
                if (i.SiteID.ToLower() == siteID.ToLower()) { list.Remove(i); break; }
            }
        }

        //------------------------------------------------------------
        //  書き戻し
        //------------------------------------------------------------
        public void Update()
        {
            // The new content goes first to a sibling file with a .$$$ extension, so the current
            // file stays untouched if writing fails partway.
            String tmpfile = Path.ChangeExtension(fullpath, ".$$$");
            String bakfile = Path.ChangeExtension(fullpath, ".bak");

            XmlTextWriter writer = new XmlTextWriter(tmpfile, System.Text.Encoding.UTF8);
            try
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("siteList", xmlns);

                foreach(VirtualInfo i in list)
                {
                    // Any entry that is not a directory entry is written as a web site entry.
                    if (i is VirtualDirectoryInfo)
                    {
                        writer.WriteStartElement("virtualDirectory", xmlns);
                        // siteID is written as an unqualified attribute, which matches the @siteID
                        // path used when loading.
                        writer.WriteAttributeString("siteID", i.SiteID);
                        writer.WriteElementString("targetWebSite", xmlns, ((VirtualDirectoryInfo)i).TargetWebSite);
                        writer.WriteElementString("directoryAlias", xmlns, ((VirtualDirectoryInfo)i).DirectoryAlias);
                    }
                    else
                    {
                        writer.WriteStartElement("virtualWebSite", xmlns);
                        writer.WriteAttributeString("siteID", i.SiteID);
                        writer.WriteElementString("hostHeader", xmlns, ((VirtualWebSiteInfo)i).HostHeader);
                        writer.WriteElementString("portNumber", xmlns, ((VirtualWebSiteInfo)i).PortNumber);
                        writer.WriteElementString("siteNumber", xmlns, ((VirtualWebSiteInfo)i).SiteNumber);
                    }
                    writer.WriteEndElement();
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
            finally
            {
                writer.Close();
            }
            // File.Move fails when the target already exists. The old backup is therefore deleted,
            // and the current file moved aside, before the temporary file takes its name.
            // Afterwards the .bak file holds the previous save.
            if (File.Exists(fullpath))
            {
                File.Delete(bakfile);
                File.Move(fullpath,bakfile);
            }
            File.Move(tmpfile, fullpath);
        }

        //------------------------------------------------------------
        //  コンストラクタ
        //------------------------------------------------------------
        public SiteList(string directory)
        {
            fullpath = Path.Combine(directory, filename);
            if (File.Exists(fullpath))
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched while it loads.
                doc.XmlResolver = null;
                using(Stream strm = new FileStream(fullpath,FileMode.Open)){ doc.Load(strm); }
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(doc.NameTable);
                nsmgr.AddNamespace("p", xmlns);

                // Selects only those direct children of the root that are in this namespace and
                // carry a siteID attribute. The LocalName checks below then skip any other kind of
                // element.
                XmlNodeList nodeList = doc.DocumentElement.SelectNodes("p:*[@siteID]",nsmgr);
                VirtualDirectoryInfo vdinfo;
                VirtualWebSiteInfo   vwinfo;
                foreach(XmlNode c in nodeList)
                {
                    if(c.LocalName == "virtualDirectory")
                    {
                        vdinfo = new VirtualDirectoryInfo();
                        vdinfo.SiteID         = safeGetInnerText(nsmgr, c, "@siteID");
                        // A missing child element leaves its field null instead of causing a
                        // failure.
                        vdinfo.TargetWebSite  = safeGetInnerText(nsmgr, c, "p:targetWebSite");
                        vdinfo.DirectoryAlias = safeGetInnerText(nsmgr, c, "p:directoryAlias");
                        list.Add(vdinfo);
                    }
                    else if(c.LocalName == "virtualWebSite")
                    {
                        vwinfo = new VirtualWebSiteInfo();
                        vwinfo.SiteID = safeGetInnerText(nsmgr, c, "@siteID");
                        vwinfo.HostHeader  = safeGetInnerText(nsmgr,c,"p:hostHeader");
                        vwinfo.PortNumber  = safeGetInnerText(nsmgr, c, "p:portNumber");
                        vwinfo.SiteNumber  = safeGetInnerText(nsmgr, c, "p:siteNumber");
                        list.Add(vwinfo);
                    }
                }
            }
            else
            {
                // With no file the list starts empty, and the first Update creates the file.
                list.Clear();
            }
        }
        public SiteList():this(DataPath.Directory){}
    }
}
