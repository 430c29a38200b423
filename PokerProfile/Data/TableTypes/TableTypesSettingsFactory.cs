using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace PokerProfile.Data.TableTypes
{
    public delegate void TableTypeSettingsChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// The table-type settings found in the TableTypeSettings folder beside the executable, one
    /// per .tbltypes file (the XML DraveZa writes), and which of them is current.
    /// </summary>
    public class TableTypesSettingsFactory
    {
        public const string FolderName = "TableTypeSettings";
        public const string FileExtension = "tbltypes";

        private static TableTypesSettingsFactory instance;

        private ArrayList tableTypesSettings = new ArrayList();
        private TableTypesSettingsAdapter currentTableTypesSettings;

        /// <summary>
        /// Raised when another table-type settings becomes current; the sender is the new current
        /// one.
        /// </summary>
        public static event TableTypeSettingsChangedEventHandler TableTypeSettingsChanged;

        /// <summary>
        /// Reads every settings file, in file-name order; the first one is current.
        /// </summary>
        private TableTypesSettingsFactory()
        {
            string folderPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FolderName);

            if (Directory.Exists(folderPath))
            {
                string[] filePaths = Directory.GetFiles(folderPath, "*." + FileExtension);
                Array.Sort(filePaths, StringComparer.OrdinalIgnoreCase);

                foreach (string filePath in filePaths)
                {
                    tableTypesSettings.Add(Load(filePath));
                }
            }

            if (tableTypesSettings.Count > 0)
            {
                currentTableTypesSettings = (TableTypesSettingsAdapter)tableTypesSettings[0];
            }
        }

        public static TableTypesSettingsFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new TableTypesSettingsFactory();
                }
                return instance;
            }
        }

        /// <summary>
        /// TableTypesSettingsAdapter items.
        /// </summary>
        public ArrayList TableTypesSettings
        {
            get { return tableTypesSettings; }
        }

        /// <summary>
        /// One of TableTypesSettings, or null when there are none.
        /// </summary>
        public TableTypesSettingsAdapter CurrentTableTypesSettings
        {
            get { return currentTableTypesSettings; }
        }

        /// <summary>
        /// Makes the settings current, or no settings when null, and raises TableTypeSettingsChanged
        /// if that changed the current one.
        /// </summary>
        internal void SetCurrent(TableTypesSettingsAdapter settings)
        {
            if (currentTableTypesSettings != settings)
            {
                currentTableTypesSettings = settings;

                if (TableTypeSettingsChanged != null)
                {
                    TableTypeSettingsChanged(settings, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The settings' name is the file name without extension; the table types are the Name
        /// attributes of /TableTypesSettings/TableTypes/TableType.
        /// </summary>
        private static TableTypesSettingsAdapter Load(string filePath)
        {
            XmlDocument document = new XmlDocument();
            document.Load(filePath);

            ArrayList tableTypes = new ArrayList();
            foreach (XmlElement element in document.SelectNodes("/TableTypesSettings/TableTypes/TableType"))
            {
                tableTypes.Add(new TableTypeAdapter(element.GetAttribute("Name")));
            }

            return new TableTypesSettingsAdapter(Path.GetFileNameWithoutExtension(filePath), tableTypes);
        }
    }
}
