using System;

namespace Alvovio.CCS.Configuration
{
    /// <summary>
    /// A component of the configuration, named by its URI. The part of the URI before the last
    /// '/' is its namespace.
    /// </summary>
    public interface IComponent
    {
        string ComponentName { get; }

        /// <summary>
        /// The fully qualified name that the component is looked up and referenced by.
        /// </summary>
        string Name { get; }

        string Version { get; }

        PropertyCollection Properties { get; }
    }

    public class Component : IComponent
    {
        /// <summary>
        /// Stands for "no component"; lookups that find nothing return it.
        /// </summary>
        public static readonly Component NullComponent = new Component("http://null/", string.Empty);

        private readonly PropertyCollection _properties = new PropertyCollection();

        public Component(string uri, string version)
        {
            ComponentName = uri;
            Version = version;
        }

        public string ComponentName { get; private set; }

        public string Name
        {
            get { return ComponentName; }
        }

        public string Version { get; private set; }

        public PropertyCollection Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// True for null and for the null component.
        /// </summary>
        public static bool IsNull(IComponent component)
        {
            return component == null || string.Equals(component.ComponentName, NullComponent.ComponentName, StringComparison.OrdinalIgnoreCase);
        }
    }
}
