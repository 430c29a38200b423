using System.Collections;

namespace PokerProfile.Types
{
    /// <summary>
    /// A percent as a list item: shows as "25%", and equals any decorator of the same value.
    /// </summary>
    public class PercentageDecorator
    {
        private static readonly ArrayList percentages = MakePercentages();

        private int value;

        public PercentageDecorator(int value)
        {
            this.value = value;
        }

        public int Value
        {
            get { return value; }
        }

        /// <summary>
        /// 0%, 5%, ... 100%: the item at index i is i * 5 percent.
        /// </summary>
        public static ArrayList GetPercentagesList()
        {
            return new ArrayList(percentages);
        }

        public override string ToString()
        {
            return value + "%";
        }

        public override bool Equals(object obj)
        {
            PercentageDecorator other = obj as PercentageDecorator;
            return other != null && other.value == value;
        }

        public override int GetHashCode()
        {
            return value;
        }

        private static ArrayList MakePercentages()
        {
            ArrayList list = new ArrayList();
            for (int percent = 0; percent <= 100; percent += 5)
            {
                list.Add(new PercentageDecorator(percent));
            }
            return list;
        }
    }
}
