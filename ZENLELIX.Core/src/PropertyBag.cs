using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace ZENLELIX.Core
{
    /// <summary>
    /// The properties of the process.
    /// </summary>
    public class PropertyBag
    {
        public static readonly PropertyBag Instance = new PropertyBag();

        public PropertyCollection Properties { get; } = new PropertyCollection();
    }

    public interface IPropertyValue
    {
        string Value { get; set; }
    }

    /// <summary>
    /// Named string properties. A value may refer to other properties as ${Name}: the indexer gives
    /// it with those references replaced. Setting a property to null or "" removes it, so ContainsKey
    /// tells whether a property has a value. Its XML form (XmlSerializer) is
    /// &lt;PropertyCollection&gt;&lt;Property Name="..." Value="..." /&gt;...&lt;/PropertyCollection&gt;.
    /// </summary>
    public class PropertyCollection : IEnumerable<KeyValuePair<string, IPropertyValue>>, IXmlSerializable
    {
        private class PropertyValue : IPropertyValue
        {
            public string Value { get; set; }
        }

        private readonly Dictionary<string, IPropertyValue> properties = new Dictionary<string, IPropertyValue>();

        public string this[string name]
        {
            get
            {
                IPropertyValue value;
                if (!properties.TryGetValue(name, out value))
                {
                    return null;
                }
                return Regex.Replace(value.Value, @"\$\{([^}]*)\}", m => this[m.Groups[1].Value] ?? "");
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    properties.Remove(name);
                }
                else
                {
                    properties[name] = new PropertyValue { Value = value };
                }
            }
        }

        public ICollection<string> Keys
        {
            get
            {
                return properties.Keys;
            }
        }

        public int Count
        {
            get
            {
                return properties.Count;
            }
        }

        public bool ContainsKey(string name)
        {
            return properties.ContainsKey(name);
        }

        public void Clear()
        {
            properties.Clear();
        }

        /// <summary>
        /// Sets every property of the other collection here, as written (references unreplaced).
        /// </summary>
        public void AddRange(PropertyCollection other)
        {
            foreach (KeyValuePair<string, IPropertyValue> property in other)
            {
                this[property.Key] = property.Value.Value;
            }
        }

        /// <summary>
        /// Appends a value to a ';'-separated list property.
        /// </summary>
        public void AppendValue(string name, string value)
        {
            IPropertyValue current;
            this[name] = properties.TryGetValue(name, out current) ? current.Value + ";" + value : value;
        }

        public IEnumerator<KeyValuePair<string, IPropertyValue>> GetEnumerator()
        {
            return properties.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!empty)
            {
                while (reader.MoveToContent() == XmlNodeType.Element)
                {
                    this[reader.GetAttribute("Name")] = reader.GetAttribute("Value");
                    reader.Skip();
                }
                reader.ReadEndElement();
            }
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (KeyValuePair<string, IPropertyValue> property in properties)
            {
                writer.WriteStartElement("Property");
                writer.WriteAttributeString("Name", property.Key);
                writer.WriteAttributeString("Value", property.Value.Value);
                writer.WriteEndElement();
            }
        }
    }

    public static class CommandLine
    {
        /// <summary>
        /// Sets a property for each argument /Name=Value (or -Name=Value); a bare /Name is set to True.
        /// </summary>
        public static void Parse(string[] args, PropertyCollection properties)
        {
            foreach (string arg in args)
            {
                string item = arg.TrimStart('/', '-');
                int equals = item.IndexOf('=');
                if (equals < 0)
                {
                    properties[item] = true.ToString();
                }
                else
                {
                    properties[item.Substring(0, equals)] = item.Substring(equals + 1);
                }
            }
        }
    }

    public static class BooleanString
    {
        /// <summary>
        /// True for "true" (any case) and "1"; false for anything else, null and "" included.
        /// </summary>
        public static bool StringToBool(string value)
        {
            bool result;
            return value == "1" || (bool.TryParse(value, out result) && result);
        }
    }
}
