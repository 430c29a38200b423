/*
 * Stores a grid of string settings with nine fixed rows and one column per registered table type,
 * kept as an ArrayList of ArrayLists so that a name's position in tableTypes is its column index
 * in every row. AddTableType and RemoveTableType change tableTypes and all nine rows together to
 * keep that alignment, while the string-array properties expose the same data for XML
 * serialization.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using DraveZa.Properties;

namespace DraveZa
{
  public class AutoLoadProfileSettings
  {
		/// <summary>
		/// Not serialized.
		/// </summary>
		[XmlIgnore]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Creates the nine empty rows up front, because every other member indexes settings from 0
		/// to 8 and would fail if a row were missing.
		/// </summary>
		public AutoLoadProfileSettings()
    {
      settings = new ArrayList();
      for (int i = 0; i < 9; i++)
        settings.Add(new ArrayList());
      tableTypes = new ArrayList();
    }

    public string TableTypeSettings
    {
      get { return tableTypeSettings; }
      set { tableTypeSettings = value; }
    }

		public string DefaultProfile
		{
			get { return defaultProfile; }
			set { defaultProfile = value; }
		}

		public string[] TableTypes
    {
      get { return (string[])tableTypes.ToArray(typeof(string)); }
      // Replaces only the names and leaves the rows untouched, so columns stay aligned only when
      // Settings is assigned rows of matching length.
      set { tableTypes.Clear(); tableTypes.AddRange(value); }
    }

    [XmlArrayItem(ElementName="SettingsItem")]
    public string[][] Settings
    {
      get 
      { 
        string[][] rv = new string[9][];
        for (int i = 0; i < 9; i++)
          rv[i] = ((ArrayList)settings[i]).ToArray(typeof(string)) as string[];

        return rv;
      }
      // Expects value to hold at least nine rows. Each stored row is cleared and refilled in place
      // rather than replaced by a new ArrayList.
      set 
      {
        for (int i = 0; i < 9; i++)
        {
          ((ArrayList)settings[i]).Clear();
          ((ArrayList)settings[i]).AddRange(value[i]);
        }
      }
    }

    /// <summary>
    /// Finds the column by a linear scan of tableTypes. With types {"A","B"}, this[2,"B"] uses row
    /// 2, column 1. An unknown type stops the scan at Count, and the ArrayList indexer then throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    [XmlIgnore]
    public string this[int row, string tableType]
    {
      get 
      {
        int index = 0;
        while (index < tableTypes.Count && (string)tableTypes[index] != tableType)
          index++;
        return (string)((ArrayList)settings[row])[index];
      }
      set 
      {
        int index = 0;
        while (index < tableTypes.Count && (string)tableTypes[index] != tableType)
          index++;
        ((ArrayList)settings[row])[index] = value;
      }
    }

    public void AddTableType(string name)
    {
      if (name == null)
        throw new ArgumentNullException("name");
      if (name.Length == 0)
        throw new ArgumentException(Resources.string_exception_invalidparametervalue);

      // Duplicates are found with string ==, an ordinal comparison, so names that differ only in
      // case are both accepted.
      foreach (string tableType in tableTypes)
        if (name == tableType)
          throw new ArgumentException(Resources.string_exception_invalidparametervalue);

      tableTypes.Add(name);

      // Each row gets an empty string as the new column's starting value, so every row stays as
      // long as tableTypes.
      for (int i = 0; i < 9; i++)
        ((ArrayList)settings[i]).Add(String.Empty);
    }

    public void RemoveTableType(string name)
    {
      if (name == null)
        throw new ArgumentNullException("name");

      int index = 0;
      foreach (string tableType in tableTypes)
      {
        if (name == tableType)
          break;
        index++;
      }

      // Index reaches Count only when the loop never broke, which means the name is absent.
      if (index == tableTypes.Count)
        throw new ArgumentException(Resources.string_exception_invalidparametervalue);

      tableTypes.RemoveAt(index);

      for (int i = 0; i < 9; i++)
        ((ArrayList)settings[i]).RemoveAt(index);
    }

    private string tableTypeSettings;
		private string defaultProfile;
    private ArrayList settings;
    private ArrayList tableTypes;
		private string name = String.Empty;
  }
}
