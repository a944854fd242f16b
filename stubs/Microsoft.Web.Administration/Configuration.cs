// Stand-in for IIS's configuration system (Microsoft.Web.Administration), which has no Mono or Linux
// form: the configuration classes that IIS management calls, over XML files (applicationHost.config and each
// application's web.config) that ServerManager loads and CommitChanges saves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Web.Administration
{
    /// <summary>
    /// One configuration file, e.g. applicationHost.config or a web.config.
    /// </summary>
    public class Configuration
    {
        private readonly XElement root;

        internal Configuration(XDocument document)
        {
            root = document.Root;
        }

        /// <summary>
        /// The section at a path such as "system.webServer/staticContent"; added when missing.
        /// </summary>
        public ConfigurationSection GetSection(string sectionPath)
        {
            return new ConfigurationSection(ConfigurationElement.Descend(root, sectionPath));
        }

        /// <summary>
        /// The section in the location tag of a path such as "Default Web Site/Portal".
        /// </summary>
        public ConfigurationSection GetSection(string sectionPath, string locationPath)
        {
            XElement location = root.Elements("location").FirstOrDefault(l => string.Equals((string)l.Attribute("path"), locationPath, StringComparison.OrdinalIgnoreCase));
            if (location == null)
            {
                location = new XElement("location", new XAttribute("path", locationPath));
                root.Add(location);
            }
            return new ConfigurationSection(ConfigurationElement.Descend(location, sectionPath));
        }
    }

    /// <summary>
    /// An XML element of a configuration file; its attributes are its values.
    /// </summary>
    public class ConfigurationElement
    {
        /// <summary>
        /// The names of the elements that are the entries of a collection, e.g. a mimeMap of staticContent.
        /// </summary>
        private static readonly string[] CollectionItemNames = { "add", "mimeMap" };

        internal readonly XElement Element;

        internal ConfigurationElement(XElement element)
        {
            Element = element;
        }

        /// <summary>
        /// The attribute's value as written in the file, or null.
        /// </summary>
        public object this[string attributeName]
        {
            get { return (string)Element.Attribute(attributeName); }
        }

        public ConfigurationAttributeCollection Attributes
        {
            get { return new ConfigurationAttributeCollection(this); }
        }

        public ConfigurationChildElementCollection ChildElements
        {
            get { return new ConfigurationChildElementCollection(Element.Elements().Where(e => !CollectionItemNames.Contains(e.Name.LocalName))); }
        }

        public void SetAttributeValue(string attributeName, object value)
        {
            Element.SetAttributeValue(attributeName, Format(value));
        }

        /// <summary>
        /// The entries of this element's collection (its add or mimeMap elements).
        /// </summary>
        public ConfigurationElementCollection GetCollection()
        {
            return new ConfigurationElementCollection(Element.Elements().Where(e => CollectionItemNames.Contains(e.Name.LocalName)));
        }

        /// <summary>
        /// Writes values as IIS does: booleans in lower case, enums by name.
        /// </summary>
        internal static string Format(object value)
        {
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal XElement Child(string name)
        {
            return Descend(Element, name);
        }

        /// <summary>
        /// The element at a '/'-separated path under a parent, adding each missing one.
        /// </summary>
        internal static XElement Descend(XElement parent, string path)
        {
            foreach (string name in path.Split('/'))
            {
                XElement child = parent.Element(name);
                if (child == null)
                {
                    child = new XElement(name);
                    parent.Add(child);
                }
                parent = child;
            }
            return parent;
        }
    }

    public class ConfigurationSection : ConfigurationElement
    {
        internal ConfigurationSection(XElement element) : base(element)
        {
        }
    }

    public class ConfigurationAttribute
    {
        public object Value { get; internal set; }
    }

    public class ConfigurationAttributeCollection
    {
        private readonly ConfigurationElement element;

        internal ConfigurationAttributeCollection(ConfigurationElement element)
        {
            this.element = element;
        }

        public ConfigurationAttribute this[string name]
        {
            get { return new ConfigurationAttribute { Value = element[name] }; }
        }
    }

    /// <summary>
    /// The child elements that are not collection entries, e.g. the providers of windowsAuthentication.
    /// </summary>
    public class ConfigurationChildElementCollection
    {
        private readonly List<XElement> elements;

        internal ConfigurationChildElementCollection(IEnumerable<XElement> elements)
        {
            this.elements = elements.ToList();
        }

        public int Count
        {
            get { return elements.Count; }
        }

        public ConfigurationElement this[string name]
        {
            get
            {
                XElement element = elements.FirstOrDefault(e => e.Name.LocalName == name);
                return element == null ? null : new ConfigurationElement(element);
            }
        }
    }

    public class ConfigurationElementCollection : IEnumerable<ConfigurationElement>
    {
        private readonly List<ConfigurationElement> items;

        internal ConfigurationElementCollection(IEnumerable<XElement> elements)
        {
            items = elements.Select(e => new ConfigurationElement(e)).ToList();
        }

        public int Count
        {
            get { return items.Count; }
        }

        public IEnumerator<ConfigurationElement> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The elements of one name under a parent, found by a key attribute (case ignored, as IIS does).
    /// </summary>
    public abstract class ConfigurationElementCollectionBase<T> : IEnumerable<T> where T : ConfigurationElement
    {
        private readonly XElement parent;
        private readonly string itemName;
        private readonly string keyName;
        private readonly Func<XElement, T> wrap;

        internal ConfigurationElementCollectionBase(XElement parent, string itemName, string keyName, Func<XElement, T> wrap)
        {
            this.parent = parent;
            this.itemName = itemName;
            this.keyName = keyName;
            this.wrap = wrap;
        }

        /// <summary>
        /// The entry with this key, or null.
        /// </summary>
        public T this[string key]
        {
            get
            {
                XElement element = parent.Elements(itemName).FirstOrDefault(e => string.Equals((string)e.Attribute(keyName), key, StringComparison.OrdinalIgnoreCase));
                return element == null ? null : wrap(element);
            }
        }

        /// <summary>
        /// A new entry, not yet in the collection.
        /// </summary>
        public T CreateElement()
        {
            return wrap(new XElement(itemName));
        }

        /// <summary>
        /// Adds an entry after the last one; one whose key is already in this collection is refused, as
        /// IIS refuses a duplicate entry.
        /// </summary>
        public T Add(T element)
        {
            string key = (string)element.Element.Attribute(keyName);
            if (key != null && this[key] != null)
            {
                throw new System.Runtime.InteropServices.COMException(string.Format("Cannot add duplicate collection entry of type '{0}' with unique key attribute '{1}' set to '{2}'", itemName, keyName, key), unchecked((int)0x800700B7));
            }
            XElement last = parent.Elements(itemName).LastOrDefault();
            if (last == null)
            {
                parent.Add(element.Element);
            }
            else if (element.Element.Parent != parent)
            {
                last.AddAfterSelf(element.Element);
            }
            return element;
        }

        public void Remove(T element)
        {
            element.Element.Remove();
        }

        public IEnumerator<T> GetEnumerator()
        {
            return parent.Elements(itemName).Select(wrap).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
