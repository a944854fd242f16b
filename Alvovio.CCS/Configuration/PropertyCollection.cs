using System;
using System.Collections.Generic;

namespace Alvovio.CCS.Configuration
{
    public enum PropertyValueType
    {
        String,
        Boolean,
        Default,
        Data
    }

    public interface IPropertyValue
    {
        string Value { get; set; }

        PropertyValueType Type { get; set; }
    }

    internal class PropertyValue : IPropertyValue
    {
        public PropertyValue(string value, PropertyValueType type)
        {
            Value = value;
            Type = type;
        }

        public string Value { get; set; }

        public PropertyValueType Type { get; set; }
    }

    /// <summary>
    /// The named properties of a component. A property holds one or more typed values; names are
    /// compared without regard to case.
    /// </summary>
    public class PropertyCollection
    {
        private readonly Dictionary<string, List<IPropertyValue>> _properties =
            new Dictionary<string, List<IPropertyValue>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// The first value of the property, or null when it has none. Setting replaces all its
        /// values with the one given, keeping the type; null removes the property.
        /// </summary>
        public string this[string name]
        {
            get
            {
                List<IPropertyValue> values;
                return _properties.TryGetValue(name, out values) ? values[0].Value : null;
            }
            set
            {
                List<IPropertyValue> values;
                Add(name, value, _properties.TryGetValue(name, out values) ? values[0].Type : PropertyValueType.String);
            }
        }

        internal IEnumerable<KeyValuePair<string, List<IPropertyValue>>> All
        {
            get { return _properties; }
        }

        /// <summary>
        /// Sets the property to this one value; a null value removes it.
        /// </summary>
        public void Add(string name, string value, PropertyValueType type)
        {
            Remove(name);
            AppendValue(name, value, type);
        }

        /// <summary>
        /// Adds a value to the property's values.
        /// </summary>
        public void AppendValue(string name, string value, PropertyValueType type)
        {
            if (value == null)
            {
                return;
            }

            List<IPropertyValue> values;
            if (!_properties.TryGetValue(name, out values))
            {
                values = new List<IPropertyValue>();
                _properties.Add(name, values);
            }
            values.Add(new PropertyValue(value, type));
        }

        public void Remove(string name)
        {
            _properties.Remove(name);
        }

        /// <summary>
        /// The property's values, empty when it has none. Changing one changes the property.
        /// </summary>
        public IList<IPropertyValue> Values(string name)
        {
            List<IPropertyValue> values;
            return _properties.TryGetValue(name, out values) ? new List<IPropertyValue>(values) : new List<IPropertyValue>();
        }

        /// <summary>
        /// Sets the property to the given value. A value taken from Values(name) and changed there
        /// stays in its place among the others.
        /// </summary>
        public void SetProperty(string name, IPropertyValue value)
        {
            List<IPropertyValue> values;
            if (!_properties.TryGetValue(name, out values) || !values.Contains(value))
            {
                _properties[name] = new List<IPropertyValue> { value };
            }
        }
    }
}
