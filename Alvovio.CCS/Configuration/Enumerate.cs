using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvovio.CCS.Configuration
{
    /// <summary>
    /// Queries over the configuration's components. Each returns a snapshot, so the configuration
    /// may change while it is enumerated.
    /// </summary>
    public static class Enumerate
    {
        public static IEnumerable<IComponent> ComponentsWhere(Func<IComponent, bool> filter)
        {
            return Configuration.Components.Where(filter).ToList();
        }

        /// <summary>
        /// Every component instance: a component whose namespace is another component's name, as
        /// ConfigurationHelper.InstanceURI gives it.
        /// </summary>
        public static IEnumerable<IComponent> ComponentInstances()
        {
            return ComponentInstancesWhere(component => true);
        }

        /// <summary>
        /// The instances of the components that the filter accepts.
        /// </summary>
        public static IEnumerable<IComponent> ComponentInstancesWhere(Func<IComponent, bool> filter)
        {
            HashSet<string> components = new HashSet<string>(
                Configuration.Components.Where(filter).Select(component => component.ComponentName), StringComparer.OrdinalIgnoreCase);
            return Configuration.Components.Where(component => components.Contains(Filters.NamespaceOf(component))).ToList();
        }

        /// <summary>
        /// The component of that name and all components below it.
        /// </summary>
        public static IEnumerable<IComponent> ComponentsWithNamespace(string ns)
        {
            return ComponentsWhere(component =>
                string.Equals(component.ComponentName, ns, StringComparison.OrdinalIgnoreCase) ||
                component.ComponentName.StartsWith(ns + "/", StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The first component, or null when there is none.
        /// </summary>
        public static IComponent GetFirst(IEnumerable<IComponent> components)
        {
            return components.FirstOrDefault();
        }
    }
}
