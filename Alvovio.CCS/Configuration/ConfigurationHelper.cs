using Alvovio.CCS.Configuration.Exceptions;

namespace Alvovio.CCS.Configuration
{
    public static class ConfigurationHelper
    {
        /// <summary>
        /// The name of the instance of a component on a host: "&lt;component&gt;/&lt;host&gt;".
        /// </summary>
        public static string InstanceURI(string baseUri, string host)
        {
            return baseUri + "/" + host;
        }

        /// <summary>
        /// Sets the instance's property to the certificate component's name. The change is saved
        /// by the next Save.
        /// </summary>
        public static void BindCertificateToComponentInstance(string instance, string property, IComponent certificate)
        {
            IComponent component = Lookup.Component(instance);
            if (Component.IsNull(component))
            {
                throw new ComponentNotFoundException(string.Format("The component instance '{0}' was not found.", instance));
            }
            component.Properties.Add(property, certificate.Name, PropertyValueType.String);
        }
    }
}
