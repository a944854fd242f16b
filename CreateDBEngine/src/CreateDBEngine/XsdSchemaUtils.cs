/*
 * Reads a database specifications XML file into its serialized object form and validates it
 * against every XSD schema embedded in this assembly. The schema set is built once, when the class
 * is first used. Each file is opened through a schema-validating reader, and the first serializer
 * that recognises the document deserializes it. Any reported validation event throws. Two string
 * comparers, one ignoring case and one not, compare text after trimming surrounding whitespace.
 */
using System.Xml.Serialization;
using System.IO;
using System.Xml.Schema;
using System;
using System.Xml;
using System.Reflection;
using System.Collections.Generic;

namespace CreateDBEngine
{
    internal class CaseInsensitiveStringComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            // Reference equality also makes two nulls equal. A null or empty string compared with
            // any other string is unequal.
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (string.IsNullOrEmpty(x) || string.IsNullOrEmpty(y))
            {
                return false;
            }
            // Surrounding whitespace is ignored, so " Foo" equals "foo " here but not in the
            // case-sensitive comparer below.
            if (string.Compare(x.Trim(), y.Trim(), ignoreCase: true) == 0)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(string obj)
        {
            if (obj == null)
            {
                return 0;
            }
            // Hashes the trimmed text so that strings equal under Equals get the same hash.
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.Trim());
        }
    }

    internal class CaseSensitiveStringComparer : IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            if (ReferenceEquals(x, y))
            {
                return true;
            }
            if (string.IsNullOrEmpty(x) || string.IsNullOrEmpty(y))
            {
                return false;
            }
            // Same trimming rule as above, but letter case must match, so "Foo" and "foo" differ.
            if (string.Compare(x.Trim(), y.Trim(), ignoreCase: false) == 0)
            {
                return true;
            }
            return false;
        }

        public int GetHashCode(string obj)
        {
            if (obj == null)
            {
                return 0;
            }
            return StringComparer.CurrentCulture.GetHashCode(obj.Trim());
        }
    }

    class XsdSchemaUtils
    {
        private static readonly XmlSerializer[] _serializers =
        {
            new XmlSerializer(typeof(CreateDb.DatabaseSpecifications))
        };
        /// <summary>
        /// Static initializers run in textual order, so this runs after _serializers is built.
        /// LoadSchema executes only once.
        /// </summary>
        private static readonly XmlSchemaSet XmlSchemaSet = LoadSchema();

        public static object ReadFile(string fullName)
        {
            using (var reader = OpenFile(fullName))
            {
                foreach( var s in _serializers)
                {
                    // CanDeserialize checks the root element, and only the first matching
                    // serializer reads the document.
                    if (s.CanDeserialize(reader))
                    {
                        return s.Deserialize(reader);
                    }
                }
            }
            // Reached when no serializer recognises the root element.
            throw new ApplicationException("Invalid input file format: " + fullName);
        }

        private static XmlReader OpenFile(String fileName)
        {
            var reader = new XmlTextReader(fileName);
            // DTDs are refused and no resolver is set, so the inner reader fetches no external
            // entities.
            reader.DtdProcessing = DtdProcessing.Prohibit;
            reader.XmlResolver = null;
            var settings = new XmlReaderSettings();
            settings.Schemas = XmlSchemaSet;
            settings.ValidationType = ValidationType.Schema;
            settings.ValidationEventHandler += ValidationCallback;
            return XmlReader.Create(reader, settings);
        }

        private static void ValidationCallback(object sender, ValidationEventArgs args)
        {
            // Stops reading at the first reported validation event and reports its severity,
            // source, line and column.
            throw new ApplicationException(string.Format("{0}: {1} Line {2} Column {3}\n\n{4}\n",
                                                         args.Severity.ToString(), args.Exception.SourceUri,
                                                         args.Exception.LineNumber, args.Exception.LinePosition,
                                                         args.Message));
        }

        private static XmlSchemaSet LoadSchema()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var resourceNames = assembly.GetManifestResourceNames();
            var schemaset = new XmlSchemaSet();
            for (int i = 0; i != resourceNames.Length; ++i)
            {
                // Every embedded resource whose name ends in ".xsd" is added, not only one
                // specific schema.
                if (resourceNames[i].EndsWith(".xsd"))
                {
                    using (var reader = new XmlTextReader(assembly.GetManifestResourceStream(resourceNames[i])))
                    {
                        // A null target namespace lets each schema declare its own.
                        schemaset.Add(null, reader);
                    }
                }
            }
            return schemaset;
        }
    }
}
