using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Alvovio.VELMERIX.SecureStorage
{
    /// <summary>
    /// Named secrets of the current account, each encrypted with ProtectedData for that account,
    /// kept in Alvovio/LocalSecureStorage.xml under the account's application-data folder
    /// ($XDG_CONFIG_HOME, else ~/.config, under Mono).
    /// </summary>
    public class LocalSecureStorage
    {
        private readonly string _file = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Alvovio", "LocalSecureStorage.xml");

        public bool Exists(string key)
        {
            return Find(Load(), key) != null;
        }

        public void Delete(string key)
        {
            XDocument document = Load();
            XElement entry = Find(document, key);
            if (entry != null)
            {
                entry.Remove();
                Save(document);
            }
        }

        public SecureString GetString(string key)
        {
            XElement entry = Find(Load(), key);
            if (entry == null)
            {
                throw new KeyNotFoundException(string.Format("'{0}' is not in the local secure storage.", key));
            }

            // Only the account that protected the value can unprotect it; a malformed entry throws
            // FormatException from the Base64 decoding.
            byte[] data = ProtectedData.Unprotect(Convert.FromBase64String(entry.Value), null, DataProtectionScope.CurrentUser);
            try
            {
                SecureString value = new SecureString();
                foreach (char c in Encoding.Unicode.GetChars(data))
                {
                    value.AppendChar(c);
                }
                value.MakeReadOnly();
                return value;
            }
            finally
            {
                // Clears the decrypted bytes whether or not building the SecureString succeeds.
                Array.Clear(data, 0, data.Length);
            }
        }

        /// <summary>
        /// Stores the value under the key, in place of any value it had; type tells what kind of
        /// secret it is.
        /// </summary>
        public void Put(string key, SecureString value, string type)
        {
            // Two bytes per UTF-16 char, matching the Unicode buffer the marshaller fills; 6 chars
            // give 12 bytes.
            byte[] data = new byte[value.Length * 2];
            IntPtr text = Marshal.SecureStringToGlobalAllocUnicode(value);
            try
            {
                Marshal.Copy(text, data, 0, data.Length);
                string protectedValue = Convert.ToBase64String(ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser));

                XDocument document = Load();
                XElement entry = Find(document, key);
                // Removing the old entry first keeps one entry per key, since Find returns only
                // the first match.
                if (entry != null)
                {
                    entry.Remove();
                }
                // A null type is stored as an empty attribute, as XAttribute refuses a null value.
                document.Root.Add(new XElement("Entry", new XAttribute("key", key), new XAttribute("type", type ?? string.Empty), protectedValue));
                Save(document);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(text);
                Array.Clear(data, 0, data.Length);
            }
        }

        private XDocument Load()
        {
            // A missing file reads as an empty store; Save creates the folder on the first write.
            return File.Exists(_file) ? XDocument.Load(_file) : new XDocument(new XElement("LocalSecureStorage"));
        }

        private void Save(XDocument document)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_file));
            document.Save(_file);
        }

        private static XElement Find(XDocument document, string key)
        {
            return document.Root.Elements("Entry").FirstOrDefault(entry => (string)entry.Attribute("key") == key);
        }
    }
}
