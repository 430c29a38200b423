namespace Public
{
    /// <summary>
    /// Names the profile to play for a table type and a number of players.
    /// </summary>
    public interface IPPLAutoLoadProfileSettings
    {
        /// <summary>
        /// Returns the name of the profile (the file name without extension in the profiles folder).
        /// </summary>
        string GetProfile(string tableType, int playerCount);

        /// <summary>
        /// The name of the table type settings the table types come from.
        /// </summary>
        string TableTypeSettings { get; }
    }
}
