/*
 * Stores the button-group settings as XML in a ButtonSettings folder beside the running assembly,
 * reached through one lazily created instance. Reading Settings deserializes the file on every
 * access. If that yields nothing, MakeSettings builds defaults, moves any existing file aside as a
 * .bak, writes the defaults and reads them back. Assigning Settings serializes straight to the
 * file.
 */
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace PokerProfileBuilder.Config.ButtonsGroup
{
    public class ButtonsGroupSettingsFileAdapter
    {
        private const string ButtonsGroupSettingsFileName = "buttons.xml";
        private const string ButtonsGroupSettingsFolderName = "ButtonSettings";
        private static ButtonsGroupSettingsFileAdapter instance;

        public ButtonsGroupSettings Settings
        {
            get
            {
                // Each get goes back to the file, so every call returns a newly deserialized
                // object.
                ButtonsGroupSettings settings = LoadSettings();

                if (settings == null)
                {
                    settings = MakeSettings();
                }

                return settings;
            }
            set { SaveSettings(value); }
        }

        private string FolderPath
        {
            get
            {
                string folderPath = Assembly.GetExecutingAssembly().Location;
                folderPath = Path.GetDirectoryName(folderPath);
                folderPath = Path.Combine(folderPath, ButtonsGroupSettingsFolderName);
                return folderPath;
            }
        }

        private string FilePath
        {
            get { return Path.Combine(FolderPath, ButtonsGroupSettingsFileName); }
        }

        private ButtonsGroupSettingsFileAdapter()
        {
        }

        public static ButtonsGroupSettingsFileAdapter Instance
        {
            get
            {
                // Created on first access and reused afterwards; the private constructor leaves
                // this as the only way to get one.
                if (instance == null)
                {
                    instance = new ButtonsGroupSettingsFileAdapter();
                }

                return instance;
            }
        }

        private void SaveSettings(ButtonsGroupSettings settings)
        {
            // FileMode.Create truncates an existing file, but the folder is not created here, so
            // it must already exist.
            using (FileStream fileStream = new FileStream(FilePath, FileMode.Create))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ButtonsGroupSettings));
                serializer.Serialize(fileStream, settings);
            }
        }

        private ButtonsGroupSettings LoadSettings()
        {
            ButtonsGroupSettings settings = null;
            // Any failure, such as a missing file or malformed XML, is swallowed and leaves
            // settings null, which the Settings getter takes as the cue to rebuild defaults.
            try
            {
                using (FileStream fileStream = new FileStream(FilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(ButtonsGroupSettings));
                    settings = (ButtonsGroupSettings)serializer.Deserialize(fileStream);
                }
            }
            catch (System.Exception)
            {
            }
            
            return settings;
        }

        private ButtonsGroupSettings MakeSettings()
        {
            ButtonsGroupSettings settings = new ButtonsGroupSettings();
            // Preflop gets its own defaults, while flop, turn and river share DefaultSettings.
            settings.PreflopButtonSetSettings = ButtonSetSettings.DefaultPreflopSettings;
            settings.FlopButtonSetSettings = ButtonSetSettings.DefaultSettings;
            settings.TurnButtonSetSettings = ButtonSetSettings.DefaultSettings;
            settings.RiverButtonSetSettings = ButtonSetSettings.DefaultSettings;

            if (!Directory.Exists(FolderPath))
            {
                Directory.CreateDirectory(FolderPath);
            }

            // A file found here could not be loaded, so it is kept as a backup rather than
            // overwritten. Any older backup is deleted first because File.Move fails when the
            // destination exists.
            if (File.Exists(FilePath))
            {
                string backupFilePath = FilePath + ".bak";
                if (File.Exists(backupFilePath))
                {
                    File.Delete(backupFilePath);
                }

                File.Move(FilePath, backupFilePath);
            }

            SaveSettings(settings);
            // The caller gets back what was actually written to disk, or null if that reload
            // fails.
            settings = LoadSettings();

            return settings;
        }
    }
}
