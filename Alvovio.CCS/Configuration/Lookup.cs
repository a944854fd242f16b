namespace Alvovio.CCS.Configuration
{
    public static class Lookup
    {
        /// <summary>
        /// The component of that name, or the null component.
        /// </summary>
        public static IComponent Component(string name)
        {
            return Configuration.Components.Find(name) ?? Alvovio.CCS.Configuration.Component.NullComponent;
        }
    }
}
