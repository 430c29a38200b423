/*
 * A lazily created single instance reads the rules package from a fixed file beside the executable
 * and deserializes it again on every request.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace PokerProfile
{
    /// <summary>
    /// Reads the rules package from RulesPackage.xml beside the executable.
    /// </summary>
    public class PackageFileAdapter
    {
        public const string FileName = "RulesPackage.xml";

        private static PackageFileAdapter instance;

        private PackageFileAdapter()
        {
        }

        public static PackageFileAdapter Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PackageFileAdapter();
                }
                return instance;
            }
        }

        private string FilePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName); }
        }

        /// <summary>
        /// The package as the file holds it now; null when there is no file.
        /// </summary>
        public Package Package
        {
            // Nothing is cached: each get opens and parses the file again and returns a new
            // Package, so edits to the file show on the next read and changes to a returned
            // package are not kept.
            get
            {
                Package package = null;

                // A missing file gives null rather than an error, while a malformed file makes the
                // deserializer throw.
                if (File.Exists(FilePath))
                {
                    using (FileStream stream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(Package));
                        package = (Package)serializer.Deserialize(stream);
                    }
                }

                return package;
            }
        }
    }
}
