// Stand-in for IIS's ServerManager (Microsoft.Web.Administration): the pools, sites, applications and
// virtual directories that IIS management calls, kept in the applicationHost.config file named by the environment
// variable APPLICATIONHOST_CONFIG; an application's web.config is the file under its physical path.
// Nothing runs: a site's state is Started unless its serverAutoStart is false.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// Lacks the ApplicationPoolIdentity member (4) that IIS's enum has, so that identity cannot be
    /// set through this stub.
    /// </summary>
    public enum ProcessModelIdentityType
    {
        LocalSystem = 0,
        LocalService = 1,
        NetworkService = 2,
        SpecificUser = 3
    }

    public enum ManagedPipelineMode
    {
        Integrated = 0,
        Classic = 1
    }

    /// <summary>
    /// Holds only two of IIS's object states; IIS also has Starting (0), Stopping (2) and Unknown
    /// (4).
    /// </summary>
    public enum ObjectState
    {
        Started = 1,
        Stopped = 3
    }

    /// <summary>
    /// Reads applicationHost.config when made; CommitChanges writes it and every web.config opened.
    /// </summary>
    public sealed class ServerManager : IDisposable
    {
        private readonly string applicationHostPath;
        private readonly XDocument applicationHost;
        private readonly Dictionary<string, XDocument> webConfigs = new Dictionary<string, XDocument>();

        public ServerManager()
        {
            applicationHostPath = Environment.GetEnvironmentVariable("APPLICATIONHOST_CONFIG");
            if (string.IsNullOrEmpty(applicationHostPath))
            {
                throw new InvalidOperationException("APPLICATIONHOST_CONFIG does not name the applicationHost.config file.");
            }
            applicationHost = XDocument.Load(applicationHostPath);
        }

        public ApplicationPoolCollection ApplicationPools
        {
            get { return new ApplicationPoolCollection(ConfigurationElement.Descend(applicationHost.Root, "system.applicationHost/applicationPools")); }
        }

        public SiteCollection Sites
        {
            get { return new SiteCollection(ConfigurationElement.Descend(applicationHost.Root, "system.applicationHost/sites")); }
        }

        public Configuration GetApplicationHostConfiguration()
        {
            return new Configuration(applicationHost);
        }

        /// <summary>
        /// The web.config of a path such as "Default Web Site/Portal": the file in the physical
        /// directory of the site's application that holds the path.
        /// </summary>
        public Configuration GetWebConfiguration(string path)
        {
            int slash = path.IndexOf('/');
            string virtualPath = slash < 0 ? "/" : path.Substring(slash);
            Site site = Sites[slash < 0 ? path : path.Substring(0, slash)];
            if (site == null)
            {
                throw new FileNotFoundException("Site of '" + path + "' not found.");
            }
            Application application = site.Applications
                .Where(a => virtualPath.Equals(a.Path, StringComparison.OrdinalIgnoreCase) || virtualPath.StartsWith(a.Path.TrimEnd('/') + "/", StringComparison.OrdinalIgnoreCase))
                .OrderByDescending(a => a.Path.Length).First();
            string directory = Environment.ExpandEnvironmentVariables((string)application.VirtualDirectories["/"]["physicalPath"]);
            string file = Path.Combine(directory + virtualPath.Substring(application.Path.TrimEnd('/').Length), "web.config");
            XDocument document;
            if (!webConfigs.TryGetValue(file, out document))
            {
                document = File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("configuration"));
                webConfigs[file] = document;
            }
            return new Configuration(document);
        }

        public void CommitChanges()
        {
            applicationHost.Save(applicationHostPath);
            foreach (KeyValuePair<string, XDocument> webConfig in webConfigs)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(webConfig.Key));
                webConfig.Value.Save(webConfig.Key);
            }
        }

        /// <summary>
        /// Empty here, since nothing is held open; as with IIS, changes not passed to CommitChanges
        /// are lost.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class ApplicationPoolCollection : ConfigurationElementCollectionBase<ApplicationPool>
    {
        internal ApplicationPoolCollection(XElement parent) : base(parent, "add", "name", e => new ApplicationPool(e))
        {
        }

        public ApplicationPool Add(string name)
        {
            ApplicationPool pool = CreateElement();
            pool.SetAttributeValue("name", name);
            return Add(pool);
        }
    }

    public class ApplicationPool : ConfigurationElement
    {
        internal ApplicationPool(XElement element) : base(element)
        {
        }

        /// <summary>
        /// This and the other setter-only properties in this file can also be read in IIS's
        /// classes; here they can only be set.
        /// </summary>
        public string ManagedRuntimeVersion
        {
            set { SetAttributeValue("managedRuntimeVersion", value); }
        }

        public bool Enable32BitAppOnWin64
        {
            set { SetAttributeValue("enable32BitAppOnWin64", value); }
        }

        public bool AutoStart
        {
            set { SetAttributeValue("autoStart", value); }
        }

        public ManagedPipelineMode ManagedPipelineMode
        {
            set { SetAttributeValue("managedPipelineMode", value); }
        }

        public long QueueLength
        {
            set { SetAttributeValue("queueLength", value); }
        }

        public ApplicationPoolProcessModel ProcessModel
        {
            get { return new ApplicationPoolProcessModel(Child("processModel")); }
        }

        public ApplicationPoolRecycling Recycling
        {
            get { return new ApplicationPoolRecycling(Child("recycling")); }
        }
    }

    public class ApplicationPoolProcessModel : ConfigurationElement
    {
        internal ApplicationPoolProcessModel(XElement element) : base(element)
        {
        }

        public ProcessModelIdentityType IdentityType
        {
            set { SetAttributeValue("identityType", value); }
        }

        public string UserName
        {
            set { SetAttributeValue("userName", value); }
        }

        /// <summary>
        /// Written to the file as given, whereas IIS stores the process model's password attribute
        /// encrypted.
        /// </summary>
        public string Password
        {
            set { SetAttributeValue("password", value); }
        }

        public bool LoadUserProfile
        {
            set { SetAttributeValue("loadUserProfile", value); }
        }

        public TimeSpan IdleTimeout
        {
            set { SetAttributeValue("idleTimeout", value); }
        }
    }

    public class ApplicationPoolRecycling : ConfigurationElement
    {
        internal ApplicationPoolRecycling(XElement element) : base(element)
        {
        }

        public ApplicationPoolPeriodicRestart PeriodicRestart
        {
            get { return new ApplicationPoolPeriodicRestart(Child("periodicRestart")); }
        }
    }

    public class ApplicationPoolPeriodicRestart : ConfigurationElement
    {
        internal ApplicationPoolPeriodicRestart(XElement element) : base(element)
        {
        }

        public long Memory
        {
            set { SetAttributeValue("memory", value); }
        }

        public long PrivateMemory
        {
            set { SetAttributeValue("privateMemory", value); }
        }

        public TimeSpan Time
        {
            set { SetAttributeValue("time", value); }
        }
    }

    public class SiteCollection : ConfigurationElementCollectionBase<Site>
    {
        internal SiteCollection(XElement parent) : base(parent, "site", "name", e => new Site(e))
        {
        }
    }

    public class Site : ConfigurationElement
    {
        internal Site(XElement element) : base(element)
        {
        }

        /// <summary>
        /// Read-only here, while IIS's Site.Name can also be set.
        /// </summary>
        public string Name
        {
            get { return (string)this["name"]; }
        }

        public ObjectState State
        {
            get { return (string)this["serverAutoStart"] == "false" ? ObjectState.Stopped : ObjectState.Started; }
        }

        public BindingCollection Bindings
        {
            get { return new BindingCollection(Child("bindings")); }
        }

        public ApplicationCollection Applications
        {
            get { return new ApplicationCollection(Element); }
        }
    }

    public class BindingCollection : ConfigurationElementCollectionBase<Binding>
    {
        internal BindingCollection(XElement parent) : base(parent, "binding", "bindingInformation", e => new Binding(e))
        {
        }
    }

    public class Binding : ConfigurationElement
    {
        internal Binding(XElement element) : base(element)
        {
        }

        public string Protocol
        {
            get { return (string)this["protocol"]; }
        }

        public string BindingInformation
        {
            get { return (string)this["bindingInformation"]; }
        }

        public override string ToString()
        {
            return "[" + Protocol + "] " + BindingInformation;
        }
    }

    public class ApplicationCollection : ConfigurationElementCollectionBase<Application>
    {
        internal ApplicationCollection(XElement parent) : base(parent, "application", "path", e => new Application(e))
        {
        }
    }

    public class Application : ConfigurationElement
    {
        internal Application(XElement element) : base(element)
        {
        }

        public string Path
        {
            get { return (string)this["path"]; }
            set { SetAttributeValue("path", value); }
        }

        public string ApplicationPoolName
        {
            get { return (string)this["applicationPool"]; }
            set { SetAttributeValue("applicationPool", value); }
        }

        public VirtualDirectoryCollection VirtualDirectories
        {
            get { return new VirtualDirectoryCollection(Element); }
        }
    }

    public class VirtualDirectoryCollection : ConfigurationElementCollectionBase<VirtualDirectory>
    {
        internal VirtualDirectoryCollection(XElement parent) : base(parent, "virtualDirectory", "path", e => new VirtualDirectory(e))
        {
        }
    }

    public class VirtualDirectory : ConfigurationElement
    {
        internal VirtualDirectory(XElement element) : base(element)
        {
        }

        public string Path
        {
            set { SetAttributeValue("path", value); }
        }

        public string PhysicalPath
        {
            set { SetAttributeValue("physicalPath", value); }
        }

        public string UserName
        {
            set { SetAttributeValue("userName", value); }
        }

        public string Password
        {
            set { SetAttributeValue("password", value); }
        }
    }
}
