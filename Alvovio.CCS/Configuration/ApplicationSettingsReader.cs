using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Alvovio.CCS.Configuration
{
    /// <summary>
    /// The appSettings of a program's configuration file (its .exe.config): each add element's
    /// key and value. A missing file has none.
    /// </summary>
    public class ApplicationSettingsReader
    {
        private readonly Dictionary<string, string> _settings = new Dictionary<string, string>();

        public ApplicationSettingsReader(string file)
        {
            if (File.Exists(file))
            {
                foreach (XElement add in XDocument.Load(file).Elements("configuration").Elements("appSettings").Elements("add"))
                {
                    _settings[(string)add.Attribute("key")] = (string)add.Attribute("value");
                }
            }
        }

        public int Count
        {
            get { return _settings.Count; }
        }

        /// <summary>
        /// The value of the key, or null when the file has no such key.
        /// </summary>
        public string this[string key]
        {
            get
            {
                string value;
                _settings.TryGetValue(key, out value);
                return value;
            }
        }
    }
}
