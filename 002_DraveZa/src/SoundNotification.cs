/*
 * Holds one named sound entry with its file path and an on/off flag, shaped for XML serialization
 * and shallow copying.
 */
using System;
using System.Xml.Serialization;

namespace DraveZa
{
	/// <summary>
	/// Summary description for SoundNotification.
	/// </summary>
	public class SoundNotification : ICloneable
	{
		private string  name;
		private string  filePath;
		/// <summary>
		/// New entries play by default until PlaySound is set to false.
		/// </summary>
		private bool    playSound = true;

		public SoundNotification()
		{
		}

		//======================================================================
		public override string ToString()
		{
			// Returns null until Name has been set.
			return name;
		}

		//======================================================================
		public object Clone()
		{
			// Shallow copy of the fields, which are two strings and a bool, so the copy shares
			// only immutable string instances.
			return this.MemberwiseClone();
		}

		/// <summary>
		/// Serialized as an XML attribute, while Name and FilePath take the serializer's default
		/// element form.
		/// </summary>
		[XmlAttribute]
		public bool PlaySound
		{
			get{ return playSound; }
			set{ playSound = value; }
		}

		//======================================================================
		public string Name
		{
			get{ return name; }
			set{ name = value; }
		}

		//======================================================================
		public string FilePath
		{
			get{ return filePath; }
			set{ filePath = value; }
		}

	}
}
