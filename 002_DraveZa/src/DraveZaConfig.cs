/*
 * Defines the XML-serializable data classes for the catalogue of networks and poker clients, for
 * per-client hand-history folders, and for a registration response. A DraveZaConfig holds LanvoRa
 * entries, each owning PokerClient entries that point back to their LanvoRa once the array is
 * assigned through the PokerClients setter, and GetPokerClient searches that tree. A PokerClient
 * works out its install folder, executable path and notes path from a registry entry or a default
 * path. HandHistorySettings looks up its display name through the Config singleton.
 */
using System;
using System.Reflection;

namespace DraveZa
{
	/// <summary>
	/// Registration reply, with both values written as XML attributes; CustomerId stays -1 unless
	/// the reply sets it.
	/// </summary>
	public class RegistrationSoftwareResponse
	{

		private RegistrationResult registrationResult;
		private int customerId = -1;
		public RegistrationSoftwareResponse()
		{
		}
		[System.Xml.Serialization.XmlAttribute]
		public RegistrationResult RegistrationResult
		{
			get
			{
				return this.registrationResult;
			}
			set
			{
				this.registrationResult = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute]
		public int CustomerId
		{
			get
			{
				return customerId;
			}
			set
			{
				this.customerId = value;
			}
		}
	}

    /// <summary>
    /// Catalogue loaded from DraveZaConfig.xml, whose network list the Config getter may overwrite
    /// with the server's list.
    /// </summary>
    public class DraveZaConfig
    {
        private LanvoRa[] lanvoRas;
        
        private string updateSettingsURL = string.Empty;
        private string registrationURL = string.Empty;

        public DraveZaConfig()
        {
        }

        public string UpdateSettingsURL
        {
            get
            {
                return this.updateSettingsURL;
            }
            set
            {
                this.updateSettingsURL = value;
            }
        }
        public string RegistrationURL
        {
            get
            {
                return this.registrationURL;
            }
            set
            {
                this.registrationURL = value;
            }
        }
        /// <summary>
        /// Reads AssemblyProductAttribute from the assembly containing this code, or returns ""
        /// when it has none. The empty setter makes the property read/write, which XmlSerializer
        /// needs to write it out; values read back from XML are discarded.
        /// </summary>
        public string ProductName
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
            set
            {
            }
        }
        public LanvoRa[] LanvoRas
        {
            get
            {
                return this.lanvoRas;
            }
            set
            {
                this.lanvoRas = value;
            }
        }

        /// <summary>
        /// A lanvoRaId of -1 matches every network. The first matching client in array order is
        /// returned, and null when nothing matches or the list is null.
        /// </summary>
        public PokerClient GetPokerClient(int lanvoRaId, int pokerClientId)
        {
            if (this.lanvoRas != null)
            {
                foreach (LanvoRa lanvoRa in this.lanvoRas)
                {
                    if (lanvoRa.PokerClients != null)
                    {
                        if (lanvoRa.LanvoRaId == lanvoRaId || lanvoRaId == -1)
                        {
                            foreach (PokerClient pokerClient in lanvoRa.PokerClients)
                            {
                                if (pokerClient.PokerClientId == pokerClientId)
                                {
                                    return pokerClient;
                                }
                            }
                        }
                    }
                }
            }
            return null;

        }
    }

	public class PokerClient
	{
		
		private LanvoRa lanvoRa;
		private int pokerClientId = -1;
		private string name = string.Empty;
		private string openTableScript = string.Empty;

		private string registerKey = string.Empty;
		private string fileName = string.Empty;
		private string startParameters = string.Empty;
		private string registerValue = string.Empty;
		private string defaultPath = string.Empty;
		
		private string notesFileName = string.Empty;
		private string pokerClientUrl = string.Empty;


		public PokerClient()
		{
		}
		/// <summary>
		/// Excluded from XML so that serializing a client does not loop back into its network.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public LanvoRa LanvoRa
		{
			get
			{
				return this.lanvoRa;
			}
			set
			{
				this.lanvoRa = value;
			}
		}
		[System.Xml.Serialization.XmlAttribute]
		public int PokerClientId
		{
			get
			{
				return pokerClientId;
			}
			set
			{
				pokerClientId = value;
			}
		}
		/// <summary>
		/// Install folder taken from a registry value under HKEY_LOCAL_MACHINE, falling back to
		/// DefaultPath on the system drive; any registry or string error is swallowed and the
		/// result is empty if nothing is found.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string Folder
		{
			get
			{
				string value = string.Empty;
				if (!string.IsNullOrEmpty(this.registerKey) && !string.IsNullOrEmpty(this.registerValue))
				{
					try
					{
						// OpenSubKey returns null for a missing key, so GetValue throws, the
						// exception is caught and value stays empty.
						using (Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(this.registerKey))
						{
							value = (String)k.GetValue(this.registerValue);
						}
						// If the stored value is a file path rather than a directory, its last
						// segment is dropped; for example C:\Games\Client\client.exe becomes
						// C:\Games\Client.
						if (!System.IO.Directory.Exists(value))
						{
							// A value without a backslash makes Substring(0, -1) throw; the catch
							// then leaves the raw registry string in value.
							value = value.Substring(0, value.LastIndexOf('\\'));
						}
					}
					catch (Exception) { }
				}
				if (string.IsNullOrEmpty(value) && !string.IsNullOrEmpty(this.defaultPath))
				{
					// With a system directory of C:\Windows\system32 the root is C:\, so a
					// DefaultPath of Games\Client gives C:\Games\Client; a rooted DefaultPath
					// replaces the root entirely in Path.Combine.
					value = System.IO.Path.Combine(System.IO.Path.GetPathRoot(Environment.SystemDirectory), this.defaultPath);
				}
				return value;
			}
		}
		/// <summary>
		/// Empty when FileName is empty or no folder can be found, so callers can test for
		/// emptiness before touching the file system.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public string FilePath
		{
			get
			{
				string value = string.Empty;
				if (!string.IsNullOrEmpty(this.fileName))
				{
					value = this.Folder;
					if (!string.IsNullOrEmpty(value))
					{
						value = System.IO.Path.Combine(value, this.fileName);
					}
				}
				return value;
			}
		}
        [System.Xml.Serialization.XmlIgnore]
        public string NotesFilePath
        {
            get
            {
                string value = string.Empty;
                if (!string.IsNullOrEmpty(this.notesFileName))
                {
                    value = this.Folder;
                    if (!string.IsNullOrEmpty(value))
                    {
                        value = System.IO.Path.Combine(value, this.notesFileName);
                    }
                }
                return value;
            }
        }
        /// <summary>
        /// True only when a full executable path can be built and that file exists.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsInstalled
		{
            get
            {
                string fp = this.FilePath;
                return (!string.IsNullOrEmpty(fp) && System.IO.File.Exists(fp));
            }
		}
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		public string OpenTableScript
		{
			get
			{
				return this.openTableScript;
			}
			set
			{
				this.openTableScript = value;
			}
		}

		public string RegisterKey
		{
			get
			{
				return registerKey;
			}
			set
			{
				registerKey = value;
			}
		}
		public string FileName
		{
			get
			{
				return fileName;
			}
			set
			{
				fileName = value;
			}
		}
		public string StartParameters
		{
			get
			{
				return startParameters;
			}
			set
			{
				startParameters = value;
			}
		}

		public string RegisterValue
		{
			get
			{
				return registerValue;
			}
			set
			{
				registerValue = value;
			}
		}
		public string DefaultPath
		{
			get
			{
				return defaultPath;
			}
			set
			{
				defaultPath = value;
			}
		}
		public string NotesFileName
		{
			get
			{
				return this.notesFileName;
			}
			set
			{
				this.notesFileName = value;
			}
		}

        public string PokerClientUrl
        {
            get
            {
                return pokerClientUrl;
            }
            set
            {
                pokerClientUrl = value;
            }
        }
	}

	public class LanvoRa
	{
		
		/// <summary>
		/// Set only through PokerClients, which keeps each client's back-reference pointing at this
		/// network.
		/// </summary>
		private PokerClient[] pokerClients;
		private int lanvoRaId = -1;
		private string name = string.Empty;

        public LanvoRa()
		{
		}
		[System.Xml.Serialization.XmlAttribute]
		public int LanvoRaId
		{
			get
			{
				return lanvoRaId;
			}
			set
			{
				lanvoRaId = value;
			}
		}
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		public PokerClient[] PokerClients
		{
			get
			{
				return pokerClients;
			}
			set
			{
				pokerClients = value;
				if (pokerClients != null)
				{
					// Every element must be non-null; a null entry throws NullReferenceException
					// here.
					for (int i = pokerClients.Length - 1; i >= 0; i--)
					{
						pokerClients[i].LanvoRa = this;
					}
				}
			}
		}
	}
	public class HandHistorySettings : ICloneable
	{
		private int pokerClientId = -1;
		private string handHistoryFolder = string.Empty;
		public HandHistorySettings()
		{
		}
		[System.Xml.Serialization.XmlAttribute]
		public int PokerClientId
		{
			get
			{
				return this.pokerClientId;
			}
			set
			{
				this.pokerClientId = value;
			}
		}
		public string HandHistoryFolder
		{
			get
			{
				return handHistoryFolder;
			}
			set
			{
				handHistoryFolder = value;
			}
		}
		/// <summary>
		/// A shallow copy is enough here because both fields are an int and an immutable string, so
		/// the copy is independent of the original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
		/// <summary>
		/// Goes through Config.Instance.DraveZaConfig, so the first call can trigger loading
		/// DraveZaConfig.xml and a request to the feed server.
		/// </summary>
		public override string ToString()
		{
            // A client that the feed server does not serve is shown by its id.
            PokerClient pokerClient = Config.Instance.DraveZaConfig.GetPokerClient(-1, pokerClientId);
            return pokerClient != null ? pokerClient.Name : pokerClientId.ToString();
		}
	}
}
