using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;

namespace DraveZa
{
	/// <summary>
	/// Настройки типов столов
	/// </summary>
	public class TableTypesSettings
	{
		/// <summary>
		/// Список типов столов
		/// </summary>
		private ArrayList tableTypes = new ArrayList();
		private int parametersGroupId = -1;
		private int handCount = 5;
		private string name = string.Empty;

		public TableTypesSettings()
		{
		}
		#region properties

		/// <summary>
		/// Название
		/// </summary>
		[XmlIgnore]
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

		/// <summary>
		/// Список типов столов
		/// </summary>
		public TableType[] TableTypes
		{
			get
			{
				// Returns a new array, so changing its elements' slots does not change the list;
				// the setter also copies and throws on null.
				return (TableType[])tableTypes.ToArray(typeof(TableType));
			}
			set
			{
				tableTypes = new ArrayList(value);
			}
		}

		/// <summary>
		/// Id группы параметров, которые необходимо использовать
		/// </summary>
		[XmlAttribute]
		public int ParametersGroupId
		{
			get
			{
				return parametersGroupId;
			}
			set
			{
				parametersGroupId = value;
			}
		}

		/// <summary>
		/// Макс. кол-во выходящих карт
		/// </summary>
		[XmlAttribute]
		public int HandCount
		{
			get
			{
				return handCount;
			}
			set
			{
				handCount = value;
			}
		}
		#endregion

		#region methods

		/// <summary>
		/// Добавляет тип стола в список
		/// </summary>
		/// <param name="tableType">Тип стола</param>
		public void AddTableType(TableType tableType)
		{
			// A type is rejected if the same entry is already listed or another type has the same
			// name.
			if ((tableTypes.IndexOf(tableType) != -1) ||
				(GetTypeByName(tableType.Name) != null))
				throw new ArgumentException();

			tableTypes.Add(tableType);
		}

		/// <summary>
		/// Возвращает тип стола по названию
		/// </summary>
		/// <param name="name">Название</param>
		/// <returns>Тип стола, либо null</returns>
		public TableType GetTypeByName(string name)
		{
			foreach (TableType type in tableTypes)
			{
				// Case-sensitive ordinal comparison; returns the first match.
				if (type.Name == name)
					return type;
			}

			return null;
		}

		/// <summary>
		/// Удаляет тип стола из списка
		/// </summary>
		/// <param name="tableType">Тип стола</param>
		public void RemoveTableType(TableType tableType)
		{
			// Removes the first equal entry and throws if there is none.
			int index = tableTypes.IndexOf(tableType);
			if (index == -1)
				throw new ArgumentException();

			tableTypes.RemoveAt(index);
		}
		#endregion
	}

	/// <summary>
	/// Тип стола
	/// </summary>
	public class TableType : ITypeWithRules
	{
		private string name;
		private string pictureFilePath;
		private Image picture;
		private ArrayList rules = new ArrayList();

		public TableType()
		{
		}

		#region properties
		/// <summary>
		/// Список правил
		/// </summary>
		public Rule[] Rules
		{
			get
			{
				return (Rule[])rules.ToArray(typeof(Rule));
			}
			set
			{
				rules = new ArrayList(value);
			}
		}

		/// <summary>
		/// Название типа стола
		/// </summary>
		[XmlAttribute]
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

		/// <summary>
		/// Путь к картинке, описывающей стол 
		/// </summary>
		public string PictureFilePath
		{
			get
			{
				return pictureFilePath;
			}
			set
			{
				pictureFilePath = value;
			}
		}

		/// <summary>
		/// Картинка, описывающая стол; относительный путь к ней задается
		/// относительно расположения исполняемого файла приложения
		/// </summary>
		public Image Picture
		{
			get
			{
				// Only a successful load is cached: no path, a missing or unreadable file is
				// retried on every access, and changing PictureFilePath after a load does not
				// reload the picture.
				if (picture == null && pictureFilePath != null)
				{
					string path;
					if (Path.IsPathRooted(pictureFilePath))
						path = pictureFilePath;
					else
					{
						// Relative paths are resolved against the executable's folder, not the
						// current directory.
						path = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath),
							pictureFilePath);

						path = Shlwapi32.PathCanonicalize(path);
					}

					if (File.Exists(path))
					{
						// чтобы не захватывать файлы, читаем его и загружаем из потока
						try
						{
							// Image.FromStream needs its stream open for as long as the image
							// lives, so the image is copied into a new Bitmap before the stream
							// closes; this leaves the file unlocked. Any load failure is swallowed
							// and leaves picture null.
							using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read,
									   FileShare.Read))
							using (Image image = Image.FromStream(stream))
								picture = new Bitmap(image);
						}
						catch (Exception)
						{
						}
					}
				}

				return picture;
			}
		}
		#endregion


		#region methods
		/// <summary>
		/// Добавляет правило в список правил
		/// </summary>
		/// <param name="rule">Правило</param>
		public void AddRule(Rule rule)
		{
			if (rules.IndexOf(rule) != -1)
				throw new ArgumentException();

			rules.Add(rule);
		}

		/// <summary>
		/// Удаляет правило из списка
		/// </summary>
		/// <param name="rule">Правило</param>
		public void RemoveRule(Rule rule)
		{
			int index = rules.IndexOf(rule);
			if (index == -1)
				throw new ArgumentException();

			rules.RemoveAt(index);
		}
		#endregion
	}
}
