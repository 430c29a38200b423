/*
 * Keeps a named set of player types in memory; each type owns a list of rules and an optional
 * picture. Public properties, with XmlAttribute and XmlIgnore marks, define which members are
 * written to and read from XML. The collections are stored in ArrayLists and exposed as arrays:
 * each get builds a new array and each set copies the array it is given. Editing a returned array
 * therefore never changes the stored list; changes go through the Add and Remove methods.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Windows.Forms;

namespace DraveZa
{
	public class PlayerTypesSettings
	{
		private ArrayList playerTypes = new ArrayList();
		/// <summary>
		/// A fresh settings object starts with 5 until a value is set or read from XML.
		/// </summary>
		private int handCount = 5;
		private string name = String.Empty;

		public PlayerTypesSettings()
		{
		}

		/// <summary>
		/// Excluded from XML, so a deserialized object keeps the empty default until the caller
		/// assigns a name.
		/// </summary>
		[XmlIgnore]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public PlayerType[] PlayerTypes
		{
			get { return (PlayerType[])playerTypes.ToArray(typeof(PlayerType)); }
			// Passing null throws ArgumentNullException, because the ArrayList constructor does
			// not accept null.
			set { playerTypes = new ArrayList(value); }
		}

		[XmlAttribute]
		public int HandCount
		{
			get { return handCount; }
			set { handCount = value; }
		}

		public void AddPlayerType(PlayerType playerType)
		{
			// Rejects both the same instance and a different instance with an equal Name, so names
			// stay unique. A null argument throws on playerType.Name after IndexOf has returned
			// -1.
			if(playerTypes.IndexOf(playerType) != -1 || GetTypeByName(playerType.Name) != null)
			{
				throw new ArgumentException();
			}

			playerTypes.Add(playerType);
		}

		/// <summary>
		/// Linear scan that returns the first match, using case-sensitive ordinal string equality;
		/// a null name matches a type whose Name is null.
		/// </summary>
		public PlayerType GetTypeByName(string name)
		{
			foreach(PlayerType playerType in playerTypes)
			{
				if(playerType.Name == name)
				{
					return playerType;
				}
			}

			return null;
		}

		public void RemovePlayerType(PlayerType playerType)
		{
			// PlayerType does not override Equals, so this matches by reference: an equal-looking
			// copy is not found and causes the throw.
			int index = playerTypes.IndexOf(playerType);
			if(index == -1)
			{
				throw new ArgumentException();
			}

			playerTypes.RemoveAt(index);
		}
	}

	public class PlayerType : ITypeWithRules
	{
		private ArrayList rules = new ArrayList();
		private string name;
		private string pictureFilePath;
		private Image picture;

		public PlayerType()
		{
		}

		public Rule[] Rules
		{
			get { return (Rule[])rules.ToArray(typeof(Rule)); }
			set { rules = new ArrayList(value); }
		}

		[XmlAttribute]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string PictureFilePath
		{
			get { return pictureFilePath; }
			set { pictureFilePath = value; }
		}

		/// <summary>
		/// Loaded lazily and cached once it succeeds. A relative path resolves against the
		/// executable's folder. No path, a missing file or a failed load yields null and is retried
		/// on the next access.
		/// </summary>
		public Image Picture
		{
			get
			{
				if(picture == null && pictureFilePath != null)
				{
					string pictureFilePath_;
					if(Path.IsPathRooted(pictureFilePath))
					{
						pictureFilePath_ = pictureFilePath;
					}
					else
					{
						// A relative path is combined with the folder of the running executable,
						// not the current directory.
						pictureFilePath_ = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), pictureFilePath);
						pictureFilePath_ = Shlwapi32.PathCanonicalize(pictureFilePath_);
					}
					
					if(File.Exists(pictureFilePath_) == true)
					{
						try
						{
							// The image needs its stream as long as it lives, so a copy is kept.
							using(FileStream pictureFileStream = new FileStream(pictureFilePath_, FileMode.Open, FileAccess.Read, FileShare.Read))
							using(Image image = Image.FromStream(pictureFileStream))
							{
								// The Bitmap copy is made before both using blocks dispose the
								// stream and the source image.
								picture = new Bitmap(image);
							}
						}
						catch(Exception)
						{
						}
					}
				}

				return picture;
			}
		}

		/// <summary>
		/// Only the same instance is refused. Two distinct Rule objects with identical values can
		/// both be added, because Rule does not override Equals.
		/// </summary>
		public void AddRule(Rule rule)
		{
			if(rules.IndexOf(rule) != -1)
			{
				throw new ArgumentException();
			}

			rules.Add(rule);
		}

		public void RemoveRule(Rule rule)
		{
			int index = rules.IndexOf(rule);
			if(index == -1)
			{
				throw new ArgumentException();
			}

			rules.RemoveAt(index);
		}
	}
}
