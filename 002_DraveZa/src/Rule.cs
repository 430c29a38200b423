/*
 * Describes one condition tested against a named variable, with two numeric bounds; all four
 * values are written as XML attributes.
 */
using System.Xml.Serialization;

namespace DraveZa
{
	public class Rule
	{
		/// <summary>
		/// Defaults to Equal rather than Null.
		/// </summary>
		private ConditionType condition = ConditionType.Equal;
		private double value1;
		private double value2;
		private string variable;

		public Rule()
		{
		}

		[XmlAttribute]
		public ConditionType Condition
		{
			get { return condition; }
			set { condition = value; }
		}

		[XmlAttribute]
		public double Value1
		{
			get { return value1; }
			set { value1 = value; }
		}

		[XmlAttribute]
		public double Value2
		{
			get { return value2; }
			set { value2 = value; }
		}

		[XmlAttribute]
		public string Variable
		{
			get { return variable; }
			set { variable = value; }
		}
	}
}
