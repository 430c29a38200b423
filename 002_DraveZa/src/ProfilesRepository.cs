using System;

namespace DraveZa
{
	/// <summary>
	/// The capture profiles of one poker client, as the feed service sends them (XML root
	/// ProfilesRepository). The native capture reads the same file.
	/// </summary>
	public class ProfilesRepository
	{
		private CaptureProfile[] profiles;

		public CaptureProfile[] Profiles
		{
			get { return profiles; }
			set { profiles = value; }
		}
	}

	/// <summary>
	/// What the native capture reads from a table; its attributes are read by native code only.
	/// </summary>
	public class CaptureProfile
	{
	}
}
