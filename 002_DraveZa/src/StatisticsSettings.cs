/*
 * Defines settings classes marked for XML serialization: a root with a Version attribute holds
 * player and table groups, each a list of StatisticsVariable entries stored with Name and Variable
 * as attributes. ConditionItem is separate: a fixed table pairing localized resource strings with
 * ConditionType values, plus a reverse lookup from a value to its display name.
 */
using System;
using System.Collections;
using System.Resources;
using System.Xml.Serialization;

namespace DraveZa
{
	public class StatisticsSettings
	{
		private string version;
		private PlayersStatistics playersStatistics;
		private TableStatistics tableStatistics;
		
		public StatisticsSettings()
		{
		}
		
		[XmlAttribute]
		public string Version {get{return version;} set{version = value;}}

		public PlayersStatistics PlayersStatistics {get{return playersStatistics;} set{playersStatistics = value;}}
		public TableStatistics TableStatistics {get{return tableStatistics;} set{tableStatistics = value;}}


	}
	
	

	
    
	public class PlayersStatistics
	{
		private ArrayList playerStatisticsVariables;
		
		public PlayersStatistics()
		{
		}

		/// <summary>
		/// The getter builds a new array on each read, and an empty one when nothing is stored, so
		/// editing the returned array leaves the stored list unchanged; the setter copies the given
		/// array into a new ArrayList and keeps null as null.
		/// </summary>
		public StatisticsVariable[] PlayerStatisticsVariables {get{return playerStatisticsVariables==null ? new StatisticsVariable[0] : (StatisticsVariable[])playerStatisticsVariables.ToArray(typeof(StatisticsVariable));} set{playerStatisticsVariables = value==null ? null : new ArrayList(value);}}
	}



	public class TableStatistics
	{
		private ArrayList tableStatisticsVariables;
		
		public TableStatistics()
		{
		}

		/// <summary>
		/// Works like PlayerStatisticsVariables: values are copied in and out, and an empty array
		/// is returned instead of null.
		/// </summary>
		public StatisticsVariable[] TableStatisticsVariables {get{return tableStatisticsVariables==null ? new StatisticsVariable[0] : (StatisticsVariable[])tableStatisticsVariables.ToArray(typeof(StatisticsVariable));} set{tableStatisticsVariables = value==null ? null : new ArrayList(value);}}

	}

	
	public class StatisticsVariable
	{
		private string name;
		private string variable;

		public StatisticsVariable()
		{
		}
		
		[XmlAttribute]
		public string Name{get{return name;} set{name = value;}}
		
		[XmlAttribute]
		public string Variable{get{return variable;} set{variable = value;}}
		
		public override string ToString()
		{
			// String conversion yields the name alone; Variable is not included.
			return name;
		}
	}

	
	
	
    public class ConditionItem
	{
		private string name;
		private ConditionType condition;
		
		/// <summary>
		/// Seven entries, one per listed ConditionType, with display names taken from the project's
		/// string resources.
		/// </summary>
		public static ConditionItem[] ConditionItems = 
			                    new ConditionItem[] {
													   new ConditionItem(Properties.Resources.string_conditiontype_equal, ConditionType.Equal),
													   new ConditionItem(Properties.Resources.string_conditiontype_notequal, ConditionType.NotEqual),
													   new ConditionItem(Properties.Resources.string_conditiontype_less, ConditionType.Less),
													   new ConditionItem(Properties.Resources.string_conditiontype_greater, ConditionType.Greater),
													   new ConditionItem(Properties.Resources.string_conditiontype_lessorequal, ConditionType.LessOrEqual),
													   new ConditionItem(Properties.Resources.string_conditiontype_greaterorequal, ConditionType.GreaterOrEqual),
													   new ConditionItem(Properties.Resources.string_conditiontype_between, ConditionType.Between)
												   };
		
		public static string GetConditionName(ConditionType condition)
		{
			// Scans from the last entry back, so if two entries shared a condition the later one's
			// name would be returned; null means no entry matched.
			for (int i=ConditionItems.Length-1; i>=0; i--)
				if (ConditionItems[i].Condition == condition)
					return ConditionItems[i].Name;
			return null;
		}
		

		public ConditionItem(string name, ConditionType condition)
		{
			this.name = name;
			this.condition = condition;
		}
		
	

		public string Name{get{return name;}}
		public ConditionType Condition{get{return condition;}}
		
	}
}
