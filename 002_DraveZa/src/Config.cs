/*
 * Keeps the per-user application settings as a lazily created singleton that is read from and
 * written back to an XML file. It also owns the web service proxy whose request context carries
 * the login credentials. Instance deserializes the file on first use or falls back to defaults,
 * and Save writes that file plus the separate network and client catalogue. Login and Logout each
 * remove the current UsernameToken together with the MessageSignature built on it before adding a
 * new pair, and ClonePokerFeedsService attaches whatever pair is current to a second proxy. Some
 * values come from the registry or an Access database rather than from the XML file.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Net.NetworkInformation;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Web.Services3;
using Microsoft.Web.Services3.Security;
using Microsoft.Web.Services3.Security.Tokens;
using DraveZa.PokerFeedsServices;
using DraveZa.Properties;

namespace DraveZa
{
	public class Config : ICloneable
	{

		/// <summary>
		/// Serializes the lazy creation of the singleton inside Instance.
		/// </summary>
		private static object lockFlag = new object();

		#region Settings Folder

        /// <summary>
        /// Names of subfolders for saved settings profiles; this class only defines the names.
        /// </summary>
        public const string TableTypeSettingsFolder = "TableTypeSettings";

        public const string PlayerTypeSettingsFolder = "PlayerTypeSettings";

        public const string AutoLoadSettingsFolder = "AutoLoadSettings";

        public const string OverlaySettingsFolder = "OverlaySettings";

		#endregion

		public const string GuestUserName = "Guest";
		public const string GuestPassword = "GUEST_PASSWORD_PLACEHOLDER";
		/// <summary>
		/// Resolved in Instance and Save under the parent folder of LocalUserAppDataPath.
		/// </summary>
		public const string ConfigFileName = "config.xml";

		/// <summary>
		/// Resolved next to the executable, so every user of the installation shares it.
		/// </summary>
		public const string DraveZaConfigFileName = "DraveZaConfig.xml";
		private static Config instance = null;
		private string userId = string.Empty;
		private string password = string.Empty;
		private DraveZaConfig draveZaConfig = null;
		private bool evaluationVersion = true;
		private bool enableSounds = true;
		private bool showOverlay = true;
		private bool savePassword = false;
		private bool autoLogin = false;
		private bool autoStartup = false;
		private bool autoConnect = true;
		private bool maximizeInfoView = true;
		/// <summary>
		/// -1 means no Sessions row has been created yet in this run; see SessionId.
		/// </summary>
		private int sessionId = -1;
		private string defaultTableTypeSettings = "Default";
		private string defaultPlayerTypeSettings = "Default";
		private string defaultAutoLoadProfileSettings = "Default";
		/// <summary>
		/// Keyed by PokerClientId, so each poker client has at most one hand-history entry.
		/// </summary>
		private Dictionary<int, HandHistorySettings> handHistorySettings = new Dictionary<int, HandHistorySettings>();
		/// <summary>
		/// The proxy together with the token and signature pair currently attached to its request
		/// context; Login and Logout replace the pair, never the proxy.
		/// </summary>
		private PokerFeedsServiceWse pokerFeedsService;
		private UsernameToken userToken;
		private MessageSignature messageSignature;
		/// <summary>
		/// Returns the shared instance, creating it on first use from config.xml; any failure, such
		/// as a missing file or malformed XML, yields a fresh default object instead.
		/// </summary>
		[XmlIgnore]
		public static Config Instance
		{
			get
			{
				lock (lockFlag)
				{
					if (instance == null)
					{
						try
						{
							// LocalUserAppDataPath ends in a product-version folder, so taking its
							// parent directory keeps one config.xml across application versions.
							string fileName = Path.Combine(Path.GetDirectoryName(Application.LocalUserAppDataPath), ConfigFileName);
							using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
							{
								XmlSerializer ser = new XmlSerializer(typeof(Config));
								instance = (Config)ser.Deserialize(fs);
							}
						}
						catch (Exception)
						{
							instance = new Config();
							// This goes through the Instance getter again on the same thread;
							// Monitor locks are reentrant and instance is already set, so it
							// returns the new object without deadlocking.
							Instance.InitializeDefault();
						}
					}
				}
				return instance;
			}
		}
		private bool skipUpdate = false;
		private SoundNotification[] soundNotifications = null;
		/// <summary>
		/// Every instance starts with guest credentials attached and a proxy timeout of 600000 ms,
		/// which is ten minutes.
		/// </summary>
		private Config()
		{
			pokerFeedsService = new PokerFeedsServiceWse();
			pokerFeedsService.Timeout = 600000;
			userToken = new UsernameToken(GuestUserName, GuestPassword, PasswordOption.SendPlainText);
			messageSignature = new MessageSignature(userToken);
			SoapContext requestContext = pokerFeedsService.RequestSoapContext;
			requestContext.Security.Timestamp.TtlInSeconds = -1;
			// The token is added before the signature element that is built on it.
			requestContext.Security.Tokens.Add(userToken);
			requestContext.Security.Elements.Add(messageSignature);
		}
		/// <summary>
		/// Dropping the singleton makes the next Instance read reload from disk, which discards
		/// unsaved changes and the current proxy along with its logged-in tokens.
		/// </summary>
		public static void Reload()
		{
			instance = null;
		}

		private void InitializeDefault()
		{
			// A new user gets the default poker clients, with no hand-history folder yet.
			HandHistorySettings = new HandHistorySettings[0];
		}

		/// <summary>
		/// Serializes the static singleton rather than this object, so calling Save on a clone
		/// writes the clone only if SetConfig installed it first. FileMode.Create truncates any
		/// existing file.
		/// </summary>
		public void Save()
		{
			string filePath = Path.Combine(Path.GetDirectoryName(Application.LocalUserAppDataPath), ConfigFileName);
			using (FileStream fs = new FileStream(filePath, FileMode.Create))
			{
				XmlSerializer ser = new XmlSerializer(typeof(Config));
				ser.Serialize(fs, Config.instance);
			}

			string draveZaConfigPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), DraveZaConfigFileName);
			// Got before the file is created anew, since the getter may still have to read it.
			DraveZaConfig config = this.DraveZaConfig;
			using (FileStream fs = new FileStream(draveZaConfigPath, FileMode.Create))
			{
				XmlSerializer ser = new XmlSerializer(typeof(DraveZaConfig));
				ser.Serialize(fs, config);
			}
        }
		/// <summary>
		/// Shallow copy: the clone shares the hand-history dictionary, the proxy and the tokens
		/// with the original, so changing a hand-history folder on a clone also changes it on the
		/// original.
		/// </summary>
		public object Clone()
		{
			return this.MemberwiseClone();
		}
        /// <summary>
        /// Replaces the singleton without taking the lock; a later Save writes cfg.
        /// </summary>
        public static void SetConfig(Config cfg)
        {
            instance = cfg;
        }
        public static string DatabaseConnectionString
        {
            get
            {
                // The doubled braces are string.Format escapes that yield the literal
                // Driver={Microsoft Access Driver (*.mdb)}, and the database file sits next to the
                // executable.
                return string.Format("Driver={{Microsoft Access Driver (*.mdb)}};Dbq={0}", Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "PokerDatabase.mdb"));
            }
        }
        /// <summary>
        /// Not persisted, so the first read in each run creates a new Sessions row and caches its
        /// id.
        /// </summary>
        [XmlIgnore]
        public int SessionId
        {
            get
            {
                lock (this)
                {
                    // Setting the property back to -1 makes the next read insert another row.
                    if (sessionId == -1)
                    {
                        OdbcConnection conn = new OdbcConnection(DatabaseConnectionString);
                        conn.Open();
                        OdbcCommand command = conn.CreateCommand();
                        command.CommandText = "INSERT INTO Sessions(BeginTime, EndTime) VALUES(?, ?)";
                        command.CommandType = System.Data.CommandType.Text;
                        // Begin and end times start out equal.
                        command.Parameters.Add("@BeginTime", OdbcType.DateTime).Value = DateTime.Now;
                        command.Parameters.Add("@EndTime", OdbcType.DateTime).Value = DateTime.Now;
                        command.ExecuteNonQuery();
                        command = conn.CreateCommand();
                        // @@IDENTITY reports the last identity generated on this connection, so it
                        // must run on the same open connection right after the insert.
                        command.CommandText = "SELECT @@IDENTITY";
                        command.CommandType = System.Data.CommandType.Text;
                        sessionId = Convert.ToInt32(command.ExecuteScalar());
                        conn.Close();
                    }
                    return sessionId;
                }
            }
            set
            {
                this.sessionId = value;
            }
        }  
		/// <summary>
		/// Tells the server the user is leaving and then puts the guest credentials back on the
		/// proxy; a server error is shown but does not stop the credential reset.
		/// </summary>
		public void Logout()
		{
			try
			{
				PokerFeedsService.Logout();
			}
			catch (Exception ex)
			{
				Exception ex2 = ex.InnerException;
				if (ex2 == null)
				{
					ex2 = ex;
				}
				string message = ex2.Message;
				// Cuts the message at the first "at System." so stack-trace text is not shown; for
				// example "Timeout at System.Net..." becomes "Timeout ".
				int index = message.IndexOf("at System.");
				if (index != -1)
				{
					message = message.Substring(0, index);
				}
				MessageBox.Show(Resources.message_server_error + "\n\n" + message, Resources.caption_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			SoapContext requestContext = pokerFeedsService.RequestSoapContext;
			if (userToken != null)
			{
				requestContext.Security.Tokens.Remove(userToken);
				userToken = null;
			}
            if (messageSignature != null)
            {
                requestContext.Security.Elements.Remove(messageSignature);
                messageSignature = null;
            }
            // Guest credentials are reinstalled so later calls still carry a token.
            userToken = new UsernameToken(Config.GuestUserName, Config.GuestPassword, PasswordOption.SendPlainText);
			messageSignature = new MessageSignature(userToken);
			requestContext.Security.Tokens.Add(userToken);
			requestContext.Security.Elements.Add(messageSignature);
		}
		/// <summary>
		/// Turns each non-loopback network adapter's hardware address into a long so the list can
		/// be sent with the login request.
		/// </summary>
		public static long[] GetPhysicalAddresses()
		{
			List<long> result = new List<long>();
			NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
			int i;
			for (i = 0; i < nics.Length; i++)
			{
				if (nics[i].NetworkInterfaceType != NetworkInterfaceType.Loopback)
				{
					System.Net.NetworkInformation.PhysicalAddress address = nics[i].GetPhysicalAddress();
					List<byte> bytes = new List<byte>(address.GetAddressBytes());
					// Pads short addresses with zeros to the 8 bytes ReadInt64 needs; longer
					// addresses are truncated to their first 8 bytes by the read.
					while (bytes.Count < 8)
					{
						bytes.Add(0);
					}
					// BinaryReader reads little-endian, so the 6-byte address 00-1A-2B-3C-4D-5E
					// padded to 8 bytes becomes 0x00005E4D3C2B1A00.
					long addr = new BinaryReader(new MemoryStream(bytes.ToArray())).ReadInt64();
					// Adapters that report an empty or all-zero address give 0 and are left out.
					if (addr != 0)
					{
						result.Add(addr);
					}
				}
			}
			return result.ToArray();
		}
		/// <summary>
		/// Attaches the typed credentials to the proxy and asks the server to log in. It returns Ok
		/// when the server answers true, Expired when it answers false, and Fail when the call
		/// throws.
		/// </summary>
		public LoginResult Login(string userId, string password)
		{
			LoginResult result = LoginResult.Fail;
			long[] addresses = GetPhysicalAddresses();
			SoapContext requestContext = pokerFeedsService.RequestSoapContext;
			if (this.userToken != null)
			{
				requestContext.Security.Tokens.Remove(this.userToken);
				this.userToken = null;
			}
			if (this.messageSignature != null)
			{
				requestContext.Security.Elements.Remove(this.messageSignature);
				this.messageSignature = null;
			}
			// The new pair must be on the request context before the call, because the server
			// authenticates the call itself from this token.
			this.userToken = new UsernameToken(userId, password, PasswordOption.SendPlainText);
			this.messageSignature = new MessageSignature(this.userToken);
			requestContext.Security.Tokens.Add(this.userToken);
			requestContext.Security.Elements.Add(this.messageSignature);
			try
			{
				if (PokerFeedsService.Login(addresses))
				{
					result = LoginResult.Ok;
				}
				else
				{
					result = LoginResult.Expired;
				}
			}
			catch (Exception ex)
			{
				Exception ex2 = ex.InnerException;
				if (ex2 == null)
				{
					ex2 = ex;
				}
				// A rejected user name or password just returns Fail without a dialog; any other
				// error shows the server message, trimmed of stack-trace text.
				if (ex2.Message.IndexOf("Microsoft.Web.Services3.Security.SecurityFault: The security token could not be authenticated or authorized ---> System.InvalidOperationException: WSE565: The password provided by the SecurityTokenManager does not match the one on the incoming token.") == -1)
				{
					string message = ex2.Message;
					int index = message.IndexOf("at System.");
					if (index != -1)
					{
						message = message.Substring(0, index);
					}
					MessageBox.Show(Resources.message_server_error + "\n\n" + message, Resources.caption_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			// After a successful login the typed password is replaced by the constant shown here,
			// so later calls and cloned proxies no longer carry it.
			if (result == LoginResult.Ok)
			{
				string userName = this.userToken.Id;
				requestContext.Security.Tokens.Remove(this.userToken);
				requestContext.Security.Elements.Remove(this.messageSignature);
				this.userToken = new UsernameToken(userName, "SESSION_PASSWORD_PLACEHOLDER", PasswordOption.SendPlainText);
				this.messageSignature = new MessageSignature(this.userToken);
				requestContext.Security.Tokens.Add(this.userToken);
				requestContext.Security.Elements.Add(this.messageSignature);
			}
			return result;
		}

		public HandHistorySettings[] HandHistorySettings
		{
			get
			{
				// Builds a new array on each read; element order follows dictionary enumeration,
				// and the elements are the stored objects, not copies.
				return new List<HandHistorySettings>(handHistorySettings.Values).ToArray();
			}
			set
			{
				// Entries are added to whatever the dictionary already holds, without clearing it.
				// Dictionary.Add throws ArgumentException if value repeats a PokerClientId or
				// reuses one that is already present.
				foreach (HandHistorySettings setting in value)
				{
					handHistorySettings.Add(setting.PokerClientId, setting);
				}

                // Adds empty-folder entries for client ids 1, 2, 28, 35 and 34 where missing; for
                // example, the empty array from InitializeDefault leaves exactly these five
                // entries.
                if (!handHistorySettings.ContainsKey(1))
                {
                    HandHistorySettings setting = new HandHistorySettings();
                    setting.PokerClientId = 1;
                    setting.HandHistoryFolder = string.Empty;
                    handHistorySettings.Add(setting.PokerClientId, setting);
                }
                if (!handHistorySettings.ContainsKey(2))
                {
                    HandHistorySettings setting = new HandHistorySettings();
                    setting.PokerClientId = 2;
                    setting.HandHistoryFolder = string.Empty;
                    handHistorySettings.Add(setting.PokerClientId, setting);
                }
                if (!handHistorySettings.ContainsKey(28))
                {
                    HandHistorySettings setting = new HandHistorySettings();
                    setting.PokerClientId = 28;
                    setting.HandHistoryFolder = string.Empty;
                    handHistorySettings.Add(setting.PokerClientId, setting);
                }
                if (!handHistorySettings.ContainsKey(35))
                {
                    HandHistorySettings setting = new HandHistorySettings();
                    setting.PokerClientId = 35;
                    setting.HandHistoryFolder = string.Empty;
                    handHistorySettings.Add(setting.PokerClientId, setting);
                }
                if (!handHistorySettings.ContainsKey(34))
                {
                    HandHistorySettings setting = new HandHistorySettings();
                    setting.PokerClientId = 34;
                    setting.HandHistoryFolder = string.Empty;
                    handHistorySettings.Add(setting.PokerClientId, setting);
                }
            }
		}
		public SoundNotification[] SoundNotifications
		{
			get
			{
                // A null field is filled with the seven default event sounds from resources; an
                // array that is set, or deserialized, replaces them, and setting null brings the
                // defaults back on the next read.
                if (soundNotifications == null)
                {
                    List<SoundNotification> list = new List<SoundNotification>();
                    SoundNotification snd = new SoundNotification();
                    snd.Name = Resources.string_soundsettings_gameevent_bet;
                    snd.FilePath = Resources.string_soundsettings_soundfile_bet;
                    list.Add(snd);
                    snd = new SoundNotification();
                    snd.Name = Resources.string_soundsettings_gameevent_check;
                    snd.FilePath = Resources.string_soundsettings_soundfile_check;
                    list.Add(snd);
                    snd = new SoundNotification();
                    snd.Name = Resources.string_soundsettings_gameevent_call;
                    snd.FilePath = Resources.string_soundsettings_soundfile_call;
                    list.Add(snd);
                    snd = new SoundNotification();
                    snd.Name = Resources.string_soundsettings_gameevent_raise;
                    snd.FilePath = Resources.string_soundsettings_soundfile_raise;
                    list.Add(snd);
                    snd = new SoundNotification();
                    snd.Name = Resources.string_soundsettings_gameevent_fold;
                    snd.FilePath = Resources.string_soundsettings_soundfile_fold;
                    list.Add(snd);
                    snd = new SoundNotification();
                    snd.Name = Resources.string_soundsettings_gameevent_deal;
                    snd.FilePath = Resources.string_soundsettings_soundfile_deal;
                    list.Add(snd);
                    snd = new SoundNotification();
                    snd.Name = Resources.string_soundsettings_gameevent_nuthand;
                    snd.FilePath = Resources.string_soundsettings_soundfile_nuthand;
                    list.Add(snd);
                    soundNotifications = list.ToArray();
                }
				return soundNotifications;
			}
			set
			{
				soundNotifications = value;
			}
		}
		/// <summary>
		/// Returns null when no entry exists for that client.
		/// </summary>
		public HandHistorySettings GetHandHistorySettings(int pokerClientId)
		{
			HandHistorySettings setting = null;
			this.handHistorySettings.TryGetValue(pokerClientId, out setting);
			return setting;
		}
		/// <summary>
		/// Creates an entry for an unknown client before setting its folder, so the call never
		/// fails for a new id.
		/// </summary>
		public void SetHandHistorySettings(int pokerClientId, string folder)
		{
			HandHistorySettings setting = null;
			if (!this.handHistorySettings.TryGetValue(pokerClientId, out setting))
			{
				setting = new HandHistorySettings();
				setting.PokerClientId = pokerClientId;
				this.handHistorySettings.Add(pokerClientId, setting);
			}
			setting.HandHistoryFolder = folder;
		}
		/// <summary>
		/// Builds a second proxy that shares the current token and signature objects; a later Login
		/// or Logout creates new objects, so a proxy cloned earlier keeps the credentials it was
		/// cloned with.
		/// </summary>
		public PokerFeedsServiceWse ClonePokerFeedsService()
		{
			PokerFeedsServiceWse svc = new PokerFeedsServiceWse();
			svc.Timeout = 600000;
			SoapContext requestContext = svc.RequestSoapContext;
			requestContext.Security.Timestamp.TtlInSeconds = -1;
			requestContext.Security.Tokens.Add(userToken);
			requestContext.Security.Elements.Add(messageSignature);
			return svc;
		}
		public PokerFeedsServiceWse PokerFeedsService
		{
			get
			{
				return this.pokerFeedsService;
			}
		}



		/// <summary>
		/// Stored in the registry under the product's HKEY_LOCAL_MACHINE key, not in config.xml.
		/// </summary>
		[XmlIgnore]
		public string UserName
		{
			get
			{
				// GetValue returns null when the key is missing and the "" default when only the
				// value is missing; both cases end as an empty string.
				object value = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Poker Pro Labs\DraveZa", "UserName", "");
				if (value == null)
				{
					value = string.Empty;
				}
				return value.ToString().Trim();
			}
			set
			{
				Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Poker Pro Labs\DraveZa", "UserName", value);
			}
		}
		[XmlIgnore]
		public string Email
		{
			get
			{
				object value = Microsoft.Win32.Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Poker Pro Labs\DraveZa", "Email", "");
				if (value == null)
				{
					value = string.Empty;
				}
				return value.ToString().Trim();
			}
			set
			{
				Microsoft.Win32.Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Poker Pro Labs\DraveZa", "Email", value);
			}
		}

		public string DefaultTableTypeSettings
		{
			get
			{
				return defaultTableTypeSettings;
			}
			set
			{
				defaultTableTypeSettings = value;
			}
		}

		public string DefaultAutoLoadProfileSettings
		{
			get
			{
				return defaultAutoLoadProfileSettings;
			}
			set
			{
				defaultAutoLoadProfileSettings = value;
			}
		}

		public string DefaultPlayerTypeSettings
		{
			get
			{
				return defaultPlayerTypeSettings;
			}
			set
			{
				defaultPlayerTypeSettings = value;
			}
		}
		/// <summary>
		/// Boolean flags marked XmlAttribute are written as attributes of the root element rather
		/// than as child elements.
		/// </summary>
		[XmlAttribute]
		public bool SkipUpdate
		{
			get
			{
				return this.skipUpdate;
			}
			set
			{
				this.skipUpdate = value;
			}
		}

		[XmlAttribute]
		public bool AutoConnect
		{
			get
			{
				return this.autoConnect;
			}
			set
			{
				this.autoConnect = value;
			}
		}
		[XmlAttribute]
		public bool MaximizeInfoView
		{
			get
			{
				return this.maximizeInfoView;
			}
			set
			{
				this.maximizeInfoView = value;
			}
		}

		/// <summary>
		/// Not part of config.xml; it is loaded once from the file next to the executable and then
		/// cached.
		/// </summary>
		[XmlIgnore]
		public DraveZaConfig DraveZaConfig
		{
			get
			{
                if (this.draveZaConfig == null)
                {
                    // Загрузка DraveZaConfig из внешнего файла
                    string filePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), "DraveZaConfig.xml");
                    // A missing or unreadable file throws out of the getter, because only the
                    // server step below is guarded.
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                    {
                        XmlSerializer ser = new XmlSerializer(typeof(DraveZaConfig));
                        this.draveZaConfig = (DraveZaConfig)ser.Deserialize(fs);
                    }

                    // Загрузка PockerNetworks с сервера
                    try
                    {
                        // The server's network list replaces the one read from the file; if the
                        // call fails, the file's list stays and, since the field is already set,
                        // the server is not asked again in this run.
                        PokerFeedsServices.LanvoRa[] pns = this.PokerFeedsService.GetLanvoRas();
                        // Copies the proxy's generated types into the local serializable LanvoRa
                        // and PokerClient classes field by field.
                        LanvoRa[] lanvoRas = new LanvoRa[pns.Length];
                        for (int pos1 = 0; pos1 < pns.Length; pos1++)
                        {
                            lanvoRas[pos1] = new LanvoRa();
                            lanvoRas[pos1].LanvoRaId = pns[pos1].LanvoRaId;
                            lanvoRas[pos1].Name = pns[pos1].Name;

                            PokerFeedsServices.PokerClient[] pcs = pns[pos1].PokerClients;
                            PokerClient[] pc = new PokerClient[pcs.Length];
                            for (int pos = 0; pos < pcs.Length; pos++)
                            {
                                pc[pos] = new PokerClient();
                                pc[pos].PokerClientId = pcs[pos].PokerClientId;

                                pc[pos].Name = pcs[pos].Name;
                                pc[pos].OpenTableScript = pcs[pos].OpenTableScript;
                                pc[pos].RegisterKey = pcs[pos].RegisterKey;
                                pc[pos].RegisterValue = pcs[pos].RegisterValue;
                                pc[pos].DefaultPath = pcs[pos].DefaultPath;
                                pc[pos].FileName = pcs[pos].FileName;
                                pc[pos].StartParameters = pcs[pos].StartParameters;
                                pc[pos].NotesFileName = pcs[pos].NotesFileName;
                                pc[pos].PokerClientUrl = pcs[pos].PokerClientUrl;
                            }

                            // Assigning through the setter after the array is filled links every
                            // client back to this network.
                            lanvoRas[pos1].PokerClients = pc;
                        }

                        this.draveZaConfig.LanvoRas = lanvoRas; 
                    }
                    catch (Exception e)
                    {
                        Exception ex = e.InnerException;
                        if (ex == null)
                        {
                            ex = e;
                        }
                        string message = ex.Message;
                        int i = message.IndexOf("at System.");
                        if (i != -1)
                        {
                            message = message.Substring(0, i);
                        }
                        MessageBox.Show(Resources.message_server_error + "\n\n" + message, Resources.caption_error, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                }
                return draveZaConfig;
			}
			set
			{
				draveZaConfig = value;
			}
		}

		public string UserId
		{
			get
			{
				return userId;
			}
			set
			{
				userId = value;
			}
		}
		public string Password
		{
			get
			{
				return password;
			}
			set
			{
				password = value;
			}
		}
		[XmlAttribute]
		public bool SavePassword
		{
			get
			{
				return savePassword;
			}
			set
			{
				savePassword = value;
			}
		}
		[XmlAttribute]
		public bool AutoLogin
		{
			get
			{
				return autoLogin;
			}
			set
			{
				autoLogin = value;
			}
		}
		[XmlAttribute]
		public bool AutoStartup
		{
			get
			{
				return autoStartup;
			}
			set
			{
				autoStartup = value;
			}
		}
		[XmlAttribute]
		public bool EvaluationVersion
		{
			get
			{
				return evaluationVersion;
			}
			set
			{
				evaluationVersion = value;
			}
		}
		[XmlAttribute]
		public bool EnableSounds
		{
			get
			{
				return enableSounds;
			}
			set
			{
				enableSounds = value;
			}
		}
		[XmlAttribute]
		public bool ShowOverlay
		{
			get
			{
				return showOverlay;
			}
			set
			{
				showOverlay = value;
			}
		}
	}
}
