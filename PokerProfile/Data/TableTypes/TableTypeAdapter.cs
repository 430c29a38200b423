namespace PokerProfile.Data.TableTypes
{
    /// <summary>
    /// One table type of a table-type settings file; its name keys the percents of a playing
    /// style.
    /// </summary>
    public class TableTypeAdapter
    {
        private string name;

        internal TableTypeAdapter(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }
    }
}
