using System;
using System.Xml.Serialization;

namespace DraveZa
{
	/// <summary>
	/// Summary description for InstallationSettings.
	/// </summary>
	public class InstallationSettings
	{
		/// <summary>
		/// The version starts as an empty string, not null. XmlSerializer writes it as an
		/// attribute.
		/// </summary>
		private string version = string.Empty;

		public InstallationSettings()
		{
		}

		/// <summary>
		///		Gets/sets the Version setting.
		/// </summary>
		[XmlAttribute]
		public string Version
		{
			get { return version; }
			set { version = value; }
		}
	}
}
