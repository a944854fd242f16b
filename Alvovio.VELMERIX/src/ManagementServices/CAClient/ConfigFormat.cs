/*
 * Enumerates three configuration formats with fixed values from zero to two.
 */
namespace Alvovio.VELMERIX.ManagementServices.CAClient
{
    public enum ConfigFormat
    {
        CLIENTCSR = 0,
        SELFCSR = 1,
        CERT = 2
    }
}
