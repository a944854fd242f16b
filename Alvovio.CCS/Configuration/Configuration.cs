/*
 * Keeps the process's component configuration in one lazily created instance, which Enumerate and
 * Lookup reach through the static Components property. The first read of Instance builds it under
 * a lock and loads the local XML file. Load and LoadFromAdam both go through Read, which parses
 * every Component element before it replaces the collection. Save and SaveToAdam both write the
 * XML that ToXml builds.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Alvovio.CCS.Configuration
{
    /// <summary>
    /// The component configuration of this process. It is loaded from the local configuration
    /// file on first use; Load and Save read and write that file, LoadFromAdam and SaveToAdam a
    /// directory server's configuration. The local file is the one the ALVOVIO_CONFIGURATION_FILE
    /// environment variable names, else Configuration.xml beside the program; a missing file is an
    /// empty configuration.
    /// </summary>
    public class Configuration
    {
        private static readonly object _lock = new object();
        private static Configuration _instance;

        private readonly ComponentCollection _components = new ComponentCollection();

        private Configuration()
        {
        }

        public static Configuration Instance
        {
            get
            {
                // The lock lets only one of several first callers create and load the instance. If
                // Load throws, _instance stays null, so the next read tries again.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        Configuration configuration = new Configuration();
                        configuration.Load();
                        // The field is assigned only after Load has finished, so no caller sees a
                        // half-loaded configuration.
                        _instance = configuration;
                    }
                    return _instance;
                }
            }
        }

        public static ComponentCollection Components
        {
            // Reading this loads the configuration if no instance exists yet.
            get { return Instance._components; }
        }

        private static string LocalFile
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("ALVOVIO_CONFIGURATION_FILE");
                // An empty variable counts as unset. A relative path taken from the variable is
                // resolved against the current directory.
                return string.IsNullOrEmpty(file) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Configuration.xml") : file;
            }
        }

        public void Load()
        {
            string file = LocalFile;
            Read(File.Exists(file) ? XDocument.Load(file) : new XDocument(new XElement("Configuration")));
        }

        public void Save()
        {
            string file = LocalFile;
            // GetFullPath gives a bare file name a directory, so GetDirectoryName returns a real
            // folder to create.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            ToXml().Save(file);
        }

        /// <summary>
        /// Loads the configuration of the given directory server; null credentials mean the
        /// current account.
        /// </summary>
        public void LoadFromAdam(string server, string user, string password)
        {
            Read(DirectoryServer.Read(server, user, password));
        }

        public void SaveToAdam(string server, string user, string password)
        {
            DirectoryServer.Write(server, user, password, ToXml());
        }

        /// <summary>
        /// The component that the reference names, or the null component.
        /// </summary>
        public IComponent ResolveComponentReference(string reference)
        {
            // Lookup reads the singleton's components. The constructor is private, so the
            // singleton is the only instance there can be.
            return Lookup.Component(reference);
        }

        private void Read(XDocument document)
        {
            List<IComponent> components = new List<IComponent>();
            // Only direct Component children of the root are read, and other elements are ignored.
            foreach (XElement element in document.Root.Elements("Component"))
            {
                Component component = new Component((string)element.Attribute("uri"), (string)element.Attribute("version"));
                foreach (XElement property in element.Elements("Property"))
                {
                    // Enum.Parse is case-sensitive here and throws on an unknown or missing type.
                    // The collection is cleared only after parsing, so a throw leaves the old
                    // components in place.
                    PropertyValueType type = (PropertyValueType)Enum.Parse(typeof(PropertyValueType), (string)property.Attribute("type"));
                    component.Properties.AppendValue((string)property.Attribute("name"), property.Value, type);
                }
                components.Add(component);
            }

            // Add replaces a component of the same name, compared without case, so a duplicate uri
            // keeps the later element.
            _components.Clear();
            foreach (IComponent component in components)
            {
                _components.Add(component);
            }
        }

        private XDocument ToXml()
        {
            XElement root = new XElement("Configuration");
            foreach (IComponent component in _components)
            {
                XElement element = new XElement("Component",
                    new XAttribute("uri", component.ComponentName), new XAttribute("version", component.Version ?? string.Empty));
                foreach (KeyValuePair<string, List<IPropertyValue>> property in component.Properties.All)
                {
                    foreach (IPropertyValue value in property.Value)
                    {
                        // Each value becomes its own Property element. A property with three
                        // values writes three elements, and Read appends them back as three
                        // values.
                        element.Add(new XElement("Property",
                            new XAttribute("name", property.Key), new XAttribute("type", value.Type), value.Value));
                    }
                }
                root.Add(element);
            }
            return new XDocument(root);
        }
    }
}
