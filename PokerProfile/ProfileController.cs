using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using PokerProfile.Data;

namespace PokerProfile
{
    /// <summary>
    /// Loads and saves profiles (.ppf XML files). A loaded profile is kept and shared by every
    /// caller that asks for the same file, so callers that edit a profile work on a Clone.
    /// </summary>
    public class ProfileController
    {
        private const string ProfilesFolderName = "Profiles";

        private static ProfileController instance;

        private readonly XmlSerializer serializer = new XmlSerializer(typeof(Profile));
        private readonly Dictionary<string, Profile> profiles = new Dictionary<string, Profile>();

        private ProfileController()
        {
        }

        public static ProfileController Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ProfileController();
                }
                return instance;
            }
        }

        /// <summary>
        /// The Profiles folder beside the executable.
        /// </summary>
        public string DefaultProfileFolderPath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ProfilesFolderName); }
        }

        /// <summary>
        /// The profile file extension, without the dot.
        /// </summary>
        public string ProfileExtension
        {
            get { return "ppf"; }
        }

        /// <summary>
        /// The profile in the file, read on first request and shared afterwards.
        /// </summary>
        public Profile GetProfile(string filePath)
        {
            string key = Path.GetFullPath(filePath);
            Profile profile;

            lock (profiles)
            {
                if (!profiles.TryGetValue(key, out profile))
                {
                    using (FileStream stream = new FileStream(key, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        profile = (Profile)serializer.Deserialize(stream);
                    }
                    profiles[key] = profile;
                }
            }

            return profile;
        }

        /// <summary>
        /// The profile named so in the default profile folder, or null when it has no file.
        /// </summary>
        public Profile GetProfileByName(string profileName)
        {
            string filePath = Path.Combine(DefaultProfileFolderPath, profileName + "." + ProfileExtension);

            return File.Exists(filePath) ? GetProfile(filePath) : null;
        }

        /// <summary>
        /// Writes the profile to the file; the next request for that file reads it again.
        /// </summary>
        public void SaveProfile(Profile profile, string filePath)
        {
            string key = Path.GetFullPath(filePath);

            // Entitized line breaks keep the notes' CR LF pairs through a save and a load.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.NewLineHandling = NewLineHandling.Entitize;

            lock (profiles)
            {
                using (XmlWriter writer = XmlWriter.Create(key, settings))
                {
                    serializer.Serialize(writer, profile);
                }
                profiles.Remove(key);
            }
        }
    }
}
