/*
 * Keeps the user's settings as one shared instance stored as XML under
 * Application.LocalUserAppDataPath. Instance reads the file on first access, inside a lock, and
 * falls back to default settings when reading fails. Reload drops the cached instance so that the
 * next Instance access reads the file again. Save overwrites the file with the current values.
 * Setting LastProfileOpened also moves that name to the front of RecentProfiles.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PokerProfileBuilder.Config {
	/// <summary>
	/// Contains all user configurations.
	/// </summary>
	public class UserConfig {

		/// <summary>
		/// The file name of the userconfig.
		/// </summary>
		public const string ConfigFileName = "config.xml";

		/// <summary>
		/// Stays null until Instance is first read, and again after Reload.
		/// </summary>
		private static UserConfig instance;
		private bool isFourColorDeck;
		private bool isAutoPropagatePackageRule;
		private string lastProfileOpened;
		private RecentFiles recentProfiles = new RecentFiles();
		/// <summary>
		/// Used only to make the null check and the file load in Instance run as one step.
		/// </summary>
		private static object lockFlag = new object();

		public bool IsFourColorDeck {
			get { return this.isFourColorDeck; }
			set { this.isFourColorDeck = value; }
		}

		public bool IsAutoPropagatePackageRule {
			get { return this.isAutoPropagatePackageRule; }
			set { this.isAutoPropagatePackageRule = value; }
		}

		public string LastProfileOpened {
			get { return this.lastProfileOpened; }
			set {
				this.lastProfileOpened = value;
				// Assigning null clears the last profile but leaves the recent list as it is.
				if (this.lastProfileOpened != null) {
					this.recentProfiles.Push(lastProfileOpened);
				}
			}
		} 

		public RecentFiles RecentProfiles {
			get { return this.recentProfiles; }
			set { this.recentProfiles = value; }
		} 

		[XmlIgnore]
		public static UserConfig Instance {
			get
			{
				lock (lockFlag)
				{
					if (instance == null) {
						// Any failure here, such as no file on first run or malformed XML, gives
						// default settings without reporting the error.
						try {
							string configFileName = Path.Combine(Application.LocalUserAppDataPath, ConfigFileName);
							using (FileStream sourceStream = new FileStream(configFileName, FileMode.Open, FileAccess.Read, FileShare.Read))
							{
								// Instantiate the XmlSerializer
								XmlSerializer serializer = new XmlSerializer(typeof(UserConfig));
								// read in the serialized UserConfig
								instance = (UserConfig)serializer.Deserialize(sourceStream);
							}
						} catch(Exception) {
							// if something happened, just create a new Config :)
							instance = new UserConfig();
						}
					}
				}
				return instance;
			}
		}

		/// <summary>
		/// Only clears the cache; unsaved changes on the old instance are lost unless Save was
		/// called first.
		/// </summary>
		public static void Reload() {
			instance = null;
		}

		public void Save() {
			string configFileName = Path.Combine(Application.LocalUserAppDataPath, ConfigFileName);
			// FileMode.Create truncates an existing file, so the file ends up holding only this
			// serialization.
			using (FileStream sourceStream = new FileStream(configFileName, FileMode.Create))
			{
				// Instantiate the XmlSerializer
				XmlSerializer serializer = new XmlSerializer(typeof(UserConfig));
				serializer.Serialize(sourceStream, this);
			}
		}
	}
}
