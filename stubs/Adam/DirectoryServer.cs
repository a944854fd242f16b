// Stand-in for the directory server (ADAM, Active Directory Application Mode) that holds the
// component configuration of an installation; these machines have none. Each server's
// configuration is kept in the file "<server>.xml" under the folder that the ALVOVIO_ADAM_FOLDER
// environment variable names, in the same form as the local configuration file. A server with no
// file there cannot be reached. Credentials are not checked.
using System;
using System.IO;
using System.Xml.Linq;

namespace Alvovio.CCS.Configuration
{
    internal static class DirectoryServer
    {
        public static XDocument Read(string server, string user, string password)
        {
            return XDocument.Load(FileOf(server));
        }

        public static void Write(string server, string user, string password, XDocument configuration)
        {
            configuration.Save(FileOf(server));
        }

        private static string FileOf(string server)
        {
            string folder = Environment.GetEnvironmentVariable("ALVOVIO_ADAM_FOLDER");
            string file = Path.Combine(folder ?? string.Empty, server + ".xml");
            if (string.IsNullOrEmpty(folder) || !File.Exists(file))
            {
                throw new IOException(string.Format("The directory server '{0}' cannot be reached.", server));
            }
            return file;
        }
    }
}
