using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Alvovio.VELMERIX.Web.Deploy;
using Alvovio.VELMERIX.Web.MWA;
using Microsoft.Win32;
using Xunit;

namespace Alvovio.VELMERIX.Tests
{
    /// <summary>
    /// IIS management over the Microsoft.Web.Administration stand-in: each test starts from a copy
    /// of the stand-in's seed applicationHost.config.
    /// </summary>
    public class IISTests
    {
        private const string Site = "Default Web Site";
        private readonly string folder = ProgramRun.NewFolder();
        private readonly string hostFile;

        public IISTests()
        {
            hostFile = Path.Combine(folder, "applicationHost.config");
            File.Copy(ProgramRun.BinPath(@"../stubs/Microsoft.Web.Administration/applicationHost.config"), hostFile);
            Environment.SetEnvironmentVariable("APPLICATIONHOST_CONFIG", hostFile);
        }

        private XElement Host(string element, string attribute, string value)
        {
            return XDocument.Load(hostFile).Descendants(element).SingleOrDefault(e => (string)e.Attribute(attribute) == value);
        }

        private void CreatePortal()
        {
            new CCSWebPortal().CreateApplication(Site, "SpecificUser", "portaluser", "secret", "PortalPool", "Portal", Path.Combine(folder, "portal"), 2048, 0);
        }

        /// <summary>
        /// Runs IISConfiguration in an AppDomain of its own, whose registry is a new folder holding
        /// InetStp's MajorVersion 10 and, when asked, MinorVersion 0.
        /// </summary>
        private static string IISVersion(bool withMinor)
        {
            string registry = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", ProgramRun.NewFolder());
            AppDomain domain = AppDomain.CreateDomain("registry", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.SetData("withMinor", withMinor);
                domain.DoCallBack(ReadIISVersion);
                return (string)domain.GetData("version");
            }
            finally
            {
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", registry);
            }
        }

        private static void ReadIISVersion()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\InetStp"))
            {
                key.SetValue("MajorVersion", 10);
                if ((bool)AppDomain.CurrentDomain.GetData("withMinor"))
                {
                    key.SetValue("MinorVersion", 0);
                }
            }
            IISConfiguration.RefreshIISConfiguration();
            IISConfiguration iis = IISConfiguration.Instance;
            AppDomain.CurrentDomain.SetData("version", iis.IsIISInstalled + " " + iis.IISMajorVersion + "." + iis.IISMinorVersion);
        }

        [Fact]
        public void IISVersionIsReadFromTheRegistry()
        {
            Assert.Equal("True 10.0", IISVersion(true));
            Assert.Equal("False 10.0", IISVersion(false));
        }

        [Fact]
        public void CreateApplicationSetsUpPoolApplicationAndAuthentication()
        {
            CreatePortal();
            new CCSWebPortal().SetFileAccess(Site, "Portal");

            XElement pool = Host("add", "name", "PortalPool");
            Assert.Equal("v4.0 Integrated true", pool.Attribute("managedRuntimeVersion").Value + " " + pool.Attribute("managedPipelineMode").Value + " " + pool.Attribute("enable32BitAppOnWin64").Value);
            Assert.Equal("SpecificUser portaluser", pool.Element("processModel").Attribute("identityType").Value + " " + pool.Element("processModel").Attribute("userName").Value);
            Assert.Equal("2048", pool.Element("recycling").Element("periodicRestart").Attribute("memory").Value);
            Assert.Equal(Path.Combine(folder, "portal"), Host("application", "path", "/Portal").Element("virtualDirectory").Attribute("physicalPath").Value);

            XElement webServer = XDocument.Load(Path.Combine(folder, "portal", "web.config")).Root.Element("system.webServer");
            Assert.Equal("false", webServer.Element("directoryBrowse").Attribute("enabled").Value);
            Assert.Equal("Read, Script", webServer.Element("handlers").Attribute("accessPolicy").Value);
            Assert.Equal("true false", string.Join(" ", Host("location", "path", Site + "/Portal").Descendants().Where(e => e.Attribute("enabled") != null).Select(e => e.Attribute("enabled").Value)));
            Assert.Equal("false true", string.Join(" ", Host("location", "path", Site + "/Portal/RemediationService.asmx").Descendants().Where(e => e.Attribute("enabled") != null).Select(e => e.Attribute("enabled").Value)));
            Assert.NotNull(Host("location", "path", Site + "/Portal/RiskRemediationCallbackService.asmx"));
        }

        [Fact]
        public void ChecksReadTheSeed()
        {
            Assert.False(new CCSWebPortal().IsApplicationExists(Site, "Portal"));
            Assert.True(new CCSWebPortal().IsApplicationPoolExists("DefaultAppPool"));
            Assert.False(new CCSWebPortal().IsApplicationPoolExists("PortalPool"));
            Assert.True(IISManagement.IsSiteExist(Site));
            Assert.False(IISManagement.IsSiteExist("Other Site"));
            Assert.True(IISManagement.IsSiteStarted(Site));
            bool installed, allowed;
            Assert.True(IISManagement.IsAspNetInstalled(out installed, out allowed) && allowed);
            Assert.True(IISManagement.IsWindowsAuthenticationInstalled());
            Assert.True(IISManagement.IsStaticContentInstalled(new[] { ".CSS", ".js" }));
            Assert.False(IISManagement.IsStaticContentInstalled(new[] { ".css", ".svg" }));
            Assert.Equal(new[] { Site }, IISManagement.EnumerateSites());
            Assert.Equal(new[] { "*:80:" }, IISManagement.GetBindings(Site, "http"));
        }

        [Fact]
        public void PortalUrlPrefersHttpsThenAllAddressBinding()
        {
            string host = Dns.GetHostName();
            Assert.Equal("http://" + host + ":80/Portal", CCSWebPortal.GetCCSWebPortalURL(Site, "Portal"));

            XDocument config = XDocument.Load(hostFile);
            XElement bindings = config.Descendants("bindings").Single();
            bindings.Add(new XElement("binding", new XAttribute("protocol", "https"), new XAttribute("bindingInformation", "10.1.2.3:8443:")),
                         new XElement("binding", new XAttribute("protocol", "https"), new XAttribute("bindingInformation", "*:443:")));
            config.Save(hostFile);
            Assert.Equal("https://" + host + ":443/Portal", CCSWebPortal.GetCCSWebPortalURL(Site, "Portal"));

            bindings.RemoveNodes();
            config.Save(hostFile);
            Assert.Equal("", CCSWebPortal.GetCCSWebPortalURL(Site, "Portal"));
        }

        [Fact]
        public void DeleteRemovesApplicationAndPool()
        {
            CreatePortal();
            new CCSWebPortal().DeleteApplication(Site, "Portal");
            new CCSWebPortal().DeleteApplicationPool("PortalPool");
            Assert.Null(Host("application", "path", "/Portal"));
            Assert.Null(Host("add", "name", "PortalPool"));
        }

        [Fact]
        public void PoolFixUpsSetFrameworkAndBitness()
        {
            new CCSWebPortal().SetTargetFrameworkVersionForApplicationPool("DefaultAppPool");
            new CCSWebPortal().ConfigureBitnessForApplicationPool("DefaultAppPool");
            XElement pool = Host("add", "name", "DefaultAppPool");
            Assert.Equal("v4.0 true", pool.Attribute("managedRuntimeVersion").Value + " " + pool.Attribute("enable32BitAppOnWin64").Value);
        }

        [Fact]
        public void RetrieveCCS90WebSiteFindsThePortalsSiteOrSaysWhatIsWrong()
        {
            CreatePortal();
            Assert.Equal(Site, IISManagement.RetrieveCCS90WebSite("PortalPool", "portal"));
            Assert.Equal(string.Format(Resource.ErrorCCS90WebPortalNotUnderRootWebsite, "PortalPool"),
                         Assert.Throws<Exception>(() => IISManagement.RetrieveCCS90WebSite("PortalPool", "Other")).Message);
            Assert.Equal(string.Format(Resource.ErrorCCS90WebPortalNoApplicationsConfigured, "NoPool"),
                         Assert.Throws<Exception>(() => IISManagement.RetrieveCCS90WebSite("NoPool", "Portal")).Message);
            IISManagement.AddApplication(Site, "/Second", "PortalPool", folder, "/");
            Assert.Equal(string.Format(Resource.ErrorCCS90WebPortalMultipleApplicationsConfigured, "PortalPool"),
                         Assert.Throws<Exception>(() => IISManagement.RetrieveCCS90WebSite("PortalPool", "Portal")).Message);
        }

        [Fact]
        public void AddVirtualDirectoryAddsOrUpdatesIt()
        {
            IISManagement.AddVirtualDirectory(Site, "/", "/docs", "/srv/docs", null, null);
            IISManagement.AddVirtualDirectory(Site, "/", "/docs", "/srv/docs2", "docuser", "secret");
            XElement docs = Host("virtualDirectory", "path", "/docs");
            Assert.Equal("/srv/docs2 docuser", docs.Attribute("physicalPath").Value + " " + docs.Attribute("userName").Value);
        }

        [Fact]
        public void MissingSiteOrPoolIsReported()
        {
            Assert.Equal("Web Site 'Other Site' does not exists.", Assert.Throws<Exception>(() => new CCSWebPortal().IsApplicationExists("Other Site", "Portal")).Message);
            Assert.Equal("Application Pool: NoPool does not exist.", Assert.Throws<Exception>(() => IISManagement.AddApplication(Site, "/Portal", "NoPool", folder, "/")).Message);
            Assert.Equal("Site: Other Site does not exist.", Assert.Throws<Exception>(() => IISManagement.AddVirtualDirectory("Other Site", "/", "/docs", folder, null, null)).Message);
        }
    }
}
