/*
 * Runs the MagSiteManLib calls behind the program's windows against a temporary folder: xUnit
 * builds a new instance for each test, so every test gets its own root, and Dispose deletes it
 * with everything under it. Each test builds files or lists through the library, writes them out,
 * then reads them back through a fresh instance, so the checks cover what reached disk rather than
 * what stayed in memory. No test relies on another, so they can run in any order.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Xml;
using MagSiteManLib;
using Xunit;

namespace MagSiteManLib.Tests
{
    /// <summary>
    /// The library calls that the program's windows make, each on a temporary folder.
    /// </summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// CreateTempSubdirectory adds a random suffix to the prefix, so tests running in parallel
        /// get separate folders.
        /// </summary>
        readonly string root = Directory.CreateTempSubdirectory("magsiteman").FullName;

        public void Dispose()
        {
            // Deletes recursively, because the tests leave files and subfolders under root.
            Directory.Delete(root, true);
        }

        [Fact]
        public void SetDataRoot_WritesTestFileAndStoresRoot()
        {
            string dataRoot = Directory.CreateDirectory(Path.Combine(root, "data")).FullName;
            string settings = Path.Combine(root, "settings");
            // Nothing has been stored under settings yet, so the data root must count as not set.
            Assert.False(new DeployDirectoryInformations(settings).IsInitialized);

            // The write test runs twice with a stray file planted in between; the second run must
            // remove old.txt, which shows the test folder is recreated from empty rather than
            // reused.
            Util.WriteDummyDirectoryAndFile(dataRoot);
            string stale = Path.Combine(dataRoot, "writetest.dir", "old.txt");
            File.WriteAllText(stale, "x");
            Util.WriteDummyDirectoryAndFile(dataRoot);
            Assert.False(File.Exists(stale));
            Assert.True(File.Exists(Path.Combine(dataRoot, "writetest.dir", "writetest.txt")));

            var info = new DeployDirectoryInformations(settings);
            info.MagSiteManDataRoot = dataRoot;
            info.Update();
            // A new instance over the same folder shows that Update wrote the root to disk and did
            // not only set it on the object.
            var reread = new DeployDirectoryInformations(settings);
            Assert.Equal(dataRoot, reread.MagSiteManDataRoot);
            Assert.True(reread.IsInitialized);

            // Storing an empty root and updating makes later instances report not initialized
            // again, so an empty string counts as unset.
            reread.MagSiteManDataRoot = "";
            reread.Update();
            Assert.False(new DeployDirectoryInformations(settings).IsInitialized);
        }

        [Fact]
        public void Download_UnpacksArchiveAndWritesVersionFile()
        {
            string zip = Path.Combine(root, "105.zip");
            using (ZipArchive archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            {
                WriteEntry(archive, "index.html", "top");
                WriteEntry(archive, "img/logo.txt", "logo");
                // The archive's own version.xml must be replaced: the checks below expect the
                // version and date written by CreateMasterImage, not this placeholder.
                WriteEntry(archive, "version.xml", "<old/>");
            }

            // Unpacks into root/master/105, keeping subfolders, then stamps version.xml; the
            // DateTime given is expected back as fourteen digits, year down to second, with no
            // separators.
            Util.CreateMasterImage(root, "105", zip, new DateTime(2026, 1, 3, 14, 5, 9));

            string master = Path.Combine(root, "master", "105");
            Assert.Equal("top", File.ReadAllText(Path.Combine(master, "index.html")));
            Assert.Equal("logo", File.ReadAllText(Path.Combine(master, "img", "logo.txt")));
            var doc = new XmlDocument();
            doc.Load(Path.Combine(master, "version.xml"));
            const string ns = "http://www.vendor.example/xmlns/MagSiteMan/version";
            // Elements are looked up by local name within the namespace, so a version.xml without
            // that namespace fails here.
            Assert.Equal("105", doc.GetElementsByTagName("version", ns)[0].InnerText);
            Assert.Equal("20260103140509", doc.GetElementsByTagName("generatedDate", ns)[0].InnerText);
        }

        static void WriteEntry(ZipArchive archive, string name, string text)
        {
            // Disposing the writer closes the entry stream, which must happen before the next
            // entry is created, because a ZipArchive in Create mode allows only one open entry at
            // a time.
            using (var writer = new StreamWriter(archive.CreateEntry(name).Open())) { writer.Write(text); }
        }

        [Fact]
        public void VersionNames_OnlyHalfWidthDigitsAndReadableForm()
        {
            Assert.True(Util.IsVersionNumber("104"));
            Assert.False(Util.IsVersionNumber(""));
            Assert.False(Util.IsVersionNumber("1a"));
            // Full-width digits are refused just like the empty string and letters.
            Assert.False(Util.IsVersionNumber("１０４"));
            // For 104, the expected text puts the last two digits after the dot.
            Assert.Equal("Version 1.04", Util.BuildReadableVersionString("104"));
        }

        [Fact]
        public void NewSite_ValidatesIdAndStoresBothKinds()
        {
            Assert.True(Util.IsValidID("magSite0003"));
            Assert.False(Util.IsValidID(""));
            Assert.False(Util.IsValidID("my-site"));
            Assert.False(Util.IsValidID("ｓｉｔｅ"));

            var list = new SiteList(root);
            list.AddVirtualDirectory("magSite0001", "Default Web Site", "shop");
            list.AddVirtualWebSite("MAGSITE0002", "a.example.com", "8080", "MAGSITE0002");
            // IDs match without regard to case: the one added as MAGSITE0002 is found as
            // magsite0002.
            Assert.True(list.IsSiteID("magsite0002"));
            // Both IDs already added, including the upper-case one, count as taken, so the next
            // free ID is expected to be magSite0003.
            Assert.Equal("magSite0003", list.GetNewSiteID());
            list.Update();

            // The list is reread from root after Update; the entries come back in the order they
            // were added, each as its own kind, which IsType checks.
            var reread = new SiteList(root).GetList();
            Assert.Equal(2, reread.Count);
            var dir = Assert.IsType<SiteList.VirtualDirectoryInfo>(reread[0]);
            Assert.Equal(("magSite0001", "Default Web Site", "shop"), (dir.SiteID, dir.TargetWebSite, dir.DirectoryAlias));
            var site = Assert.IsType<SiteList.VirtualWebSiteInfo>(reread[1]);
            Assert.Equal(("MAGSITE0002", "a.example.com", "8080", "MAGSITE0002"),
                (site.SiteID, site.HostHeader, site.PortNumber, site.SiteNumber));
        }

        [Fact]
        public void VersionUp_CopiesMasterOverSiteAndKeepsExtraFiles()
        {
            string master = Path.Combine(root, "master", "105");
            Directory.CreateDirectory(Path.Combine(master, "img"));
            File.WriteAllText(Path.Combine(master, "index.html"), "new");
            File.WriteAllText(Path.Combine(master, "img", "logo.txt"), "logo");
            // Files go straight into the returned folder, so it must already exist when this call
            // returns.
            string site = FileLayout.GetPublicDirectoryForMain(root, "magSite0001");
            File.WriteAllText(Path.Combine(site, "index.html"), "old");
            File.WriteAllText(Path.Combine(site, "local.txt"), "mine");

            // Expected to overwrite files of the same name, keep files that exist only in the
            // site, and create subfolders such as img.
            Util.RecursiveFileCopy(master, site);

            Assert.Equal("new", File.ReadAllText(Path.Combine(site, "index.html")));
            Assert.Equal("mine", File.ReadAllText(Path.Combine(site, "local.txt")));
            Assert.Equal("logo", File.ReadAllText(Path.Combine(site, "img", "logo.txt")));
        }

        [Fact]
        public void Remove_DeletesFirstMatchAndKeepsBackup()
        {
            var list = new SiteList(root);
            list.AddVirtualDirectory("magSite0001", "Default Web Site", "a");
            // Two entries share magSite0001, which shows that Delete removes only the first one.
            list.AddVirtualDirectory("magSite0001", "Default Web Site", "b");
            list.AddVirtualDirectory("magSite0002", "Default Web Site", "c");
            list.Update();

            // The upper-case ID still matches, and only alias a goes.
            list.Delete("MAGSITE0001");
            list.Update();

            var reread = new SiteList(root).GetList();
            Assert.Equal(new[] { "b", "c" }, new[] {
                ((SiteList.VirtualDirectoryInfo)reread[0]).DirectoryAlias,
                ((SiteList.VirtualDirectoryInfo)reread[1]).DirectoryAlias });
            string backup = Directory.CreateDirectory(Path.Combine(root, "backup")).FullName;
            // Update is expected to keep the previous list as SiteList.bak; copying it into its
            // own folder as SiteList.xml lets a SiteList read it, and it still holds all three
            // entries from before the delete.
            File.Copy(Path.Combine(root, "SiteList.bak"), Path.Combine(backup, "SiteList.xml"));
            Assert.Equal(3, new SiteList(backup).GetList().Count);
        }
    }
}
