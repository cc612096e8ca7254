// Stand-in for IIS's management API, for machines without IIS: not IIS. The sites, applications,
// virtual directories and pools that ServerManager keeps, with only the members the program calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// Items found by their name or path, ignoring case as IIS does; an unknown one gives null.
    /// </summary>
    public abstract class NamedCollection<T> : IEnumerable<T> where T : class
    {
        internal readonly List<T> Items = new List<T>();

        protected abstract string KeyOf(T item);

        public T this[string key]
        {
            get { return Items.Find(i => string.Equals(KeyOf(i), key, StringComparison.OrdinalIgnoreCase)); }
        }

        public void Remove(T element)
        {
            if (element == null) { throw new ArgumentNullException(nameof(element)); }
            Items.Remove(element);
        }

        public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class SiteCollection : NamedCollection<Site>
    {
        protected override string KeyOf(Site item) { return item.Name; }

        /// <summary>
        /// The new site gets its root application "/", whose root virtual directory is the path.
        /// </summary>
        public Site Add(string name, string protocol, string bindingInformation, string physicalPath)
        {
            Site site = new Site(name, protocol, bindingInformation);
            site.Applications.Add("/", physicalPath);
            Items.Add(site);
            return site;
        }
    }

    public class ApplicationCollection : NamedCollection<Application>
    {
        protected override string KeyOf(Application item) { return item.Path; }

        public Application Add(string path, string physicalPath)
        {
            Application application = new Application(path);
            application.VirtualDirectories.Add("/", physicalPath);
            Items.Add(application);
            return application;
        }
    }

    public class VirtualDirectoryCollection : NamedCollection<VirtualDirectory>
    {
        protected override string KeyOf(VirtualDirectory item) { return item.Path; }

        public VirtualDirectory Add(string path, string physicalPath)
        {
            VirtualDirectory directory = new VirtualDirectory(path, physicalPath);
            Items.Add(directory);
            return directory;
        }
    }

    public class ApplicationPoolCollection : NamedCollection<ApplicationPool>
    {
        protected override string KeyOf(ApplicationPool item) { return item.Name; }
    }

    public class ElementSchema
    {
        public string Name { get; }

        internal ElementSchema(string name) { Name = name; }
    }

    public class Site
    {
        public string Name { get; }
        internal string Protocol { get; }
        internal string BindingInformation { get; }
        public ElementSchema Schema { get; } = new ElementSchema("site");
        public ApplicationCollection Applications { get; } = new ApplicationCollection();

        internal Site(string name, string protocol, string bindingInformation)
        {
            Name = name;
            Protocol = protocol;
            BindingInformation = bindingInformation;
        }
    }

    public class Application
    {
        internal string Path { get; }
        public string ApplicationPoolName { get; set; }
        public VirtualDirectoryCollection VirtualDirectories { get; } = new VirtualDirectoryCollection();

        internal Application(string path) { Path = path; }
    }

    public class VirtualDirectory
    {
        internal string Path { get; }
        internal string PhysicalPath { get; }

        internal VirtualDirectory(string path, string physicalPath)
        {
            Path = path;
            PhysicalPath = physicalPath;
        }
    }

    public class ApplicationPool
    {
        public string Name { get; }

        internal ApplicationPool(string name) { Name = name; }
    }

    /// <summary>
    /// Sections are kept for this ServerManager only; they are not written to the file.
    /// </summary>
    public class Configuration
    {
        readonly Dictionary<string, ConfigurationSection> sections = new Dictionary<string, ConfigurationSection>();

        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            string key = locationPath + "|" + sectionPath;
            if (!sections.ContainsKey(key)) { sections[key] = new ConfigurationSection(); }
            return sections[key];
        }
    }

    public class ConfigurationSection
    {
        readonly Dictionary<string, object> attributes = new Dictionary<string, object>();

        public object this[string attributeName]
        {
            // An attribute never set gives null in this stub, whereas IIS gives the value from its
            // configuration file or the schema's default.
            get { object value; return attributes.TryGetValue(attributeName, out value) ? value : null; }
            set { attributes[attributeName] = value; }
        }
    }
}
