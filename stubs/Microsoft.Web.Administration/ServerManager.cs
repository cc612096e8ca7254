// Stand-in for IIS's management API, for machines without IIS: not IIS. Each ServerManager reads
// its sites, applications, virtual directories and application pools from one XML file beside the
// program, and CommitChanges writes them back there; nothing reaches a web server.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    public class ServerManager : IDisposable
    {
        const string fileName = "IisStandIn.xml";

        readonly Configuration configuration = new Configuration();

        public SiteCollection Sites { get; } = new SiteCollection();

        public ApplicationPoolCollection ApplicationPools { get; } = new ApplicationPoolCollection();

        static string FullPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName); }
        }

        public ServerManager()
        {
            if (!File.Exists(FullPath))
            {
                // What a fresh IIS holds.
                Sites.Add("Default Web Site", "http", "*:80:", @"C:\inetpub\wwwroot").Applications["/"].ApplicationPoolName = "DefaultAppPool";
                foreach (string name in new[] { "DefaultAppPool", "ASP.NET v4.0", "ASP.NET v4.0 Classic" })
                {
                    ApplicationPools.Items.Add(new ApplicationPool(name));
                }
                return;
            }
            XElement root = XElement.Load(FullPath);
            foreach (XElement s in root.Elements("site"))
            {
                Site site = new Site((string)s.Attribute("name"), (string)s.Attribute("protocol"), (string)s.Attribute("bindingInformation"));
                foreach (XElement a in s.Elements("application"))
                {
                    Application application = new Application((string)a.Attribute("path"));
                    application.ApplicationPoolName = (string)a.Attribute("applicationPool");
                    foreach (XElement v in a.Elements("virtualDirectory"))
                    {
                        application.VirtualDirectories.Add((string)v.Attribute("path"), (string)v.Attribute("physicalPath"));
                    }
                    site.Applications.Items.Add(application);
                }
                Sites.Items.Add(site);
            }
            foreach (XElement p in root.Elements("applicationPool"))
            {
                ApplicationPools.Items.Add(new ApplicationPool((string)p.Attribute("name")));
            }
        }

        // Nothing stays open: the file is read in the constructor and written in CommitChanges.
        public void Dispose()
        {
        }

        public Configuration GetApplicationHostConfiguration()
        {
            return configuration;
        }

        /// <summary>
        /// Repeated calls here simply write the file again, whereas IIS's ServerManager makes its
        /// configuration read-only once it has been committed.
        /// </summary>
        public void CommitChanges()
        {
            new XElement("iis",
                Sites.Select(s => new XElement("site",
                    new XAttribute("name", s.Name),
                    new XAttribute("protocol", s.Protocol),
                    new XAttribute("bindingInformation", s.BindingInformation),
                    s.Applications.Select(a => new XElement("application",
                        new XAttribute("path", a.Path),
                        new XAttribute("applicationPool", a.ApplicationPoolName ?? ""),
                        a.VirtualDirectories.Select(v => new XElement("virtualDirectory",
                            new XAttribute("path", v.Path),
                            new XAttribute("physicalPath", v.PhysicalPath))))))),
                ApplicationPools.Select(p => new XElement("applicationPool", new XAttribute("name", p.Name))))
                .Save(FullPath);
        }
    }
}
