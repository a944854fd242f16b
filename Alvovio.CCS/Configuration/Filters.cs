using System;

namespace Alvovio.CCS.Configuration
{
    /// <summary>
    /// Tests on components, for Enumerate.
    /// </summary>
    public static class Filters
    {
        /// <summary>
        /// The component's namespace, the part of its name before the last '/', is the one given.
        /// </summary>
        public static Func<IComponent, bool> ComponentNamespaceIs(string ns)
        {
            return component => string.Equals(NamespaceOf(component), ns, StringComparison.OrdinalIgnoreCase);
        }

        public static Func<IComponent, bool> ComponentNameExactlyMatch(string name)
        {
            return component => string.Equals(component.ComponentName, name, StringComparison.Ordinal);
        }

        internal static string NamespaceOf(IComponent component)
        {
            int n = component.ComponentName.LastIndexOf('/');
            return (n < 0) ? string.Empty : component.ComponentName.Substring(0, n);
        }
    }
}
