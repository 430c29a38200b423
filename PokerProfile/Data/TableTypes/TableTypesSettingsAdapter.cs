using System.Collections;

namespace PokerProfile.Data.TableTypes
{
    /// <summary>
    /// One table-type settings file: its name and its table types.
    /// </summary>
    public class TableTypesSettingsAdapter
    {
        private string name;
        private ArrayList tableTypes;

        internal TableTypesSettingsAdapter(string name, ArrayList tableTypes)
        {
            this.name = name;
            this.tableTypes = tableTypes;
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// TableTypeAdapter items, in file order.
        /// </summary>
        public ArrayList TableTypes
        {
            get { return tableTypes; }
        }

        /// <summary>
        /// Setting true makes these settings the factory's current ones; setting false on the
        /// current settings leaves none current.
        /// </summary>
        public bool IsCurrent
        {
            get { return TableTypesSettingsFactory.Instance.CurrentTableTypesSettings == this; }
            set
            {
                if (value)
                {
                    TableTypesSettingsFactory.Instance.SetCurrent(this);
                }
                else if (IsCurrent)
                {
                    TableTypesSettingsFactory.Instance.SetCurrent(null);
                }
            }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
