namespace MyPhoneSrv.Enums
{
    /// <summary>
    /// Defines the type of event that has occurred
    /// </summary>
    public enum EventType : int
    {
        /// <summary>
        /// For undefined events
        /// </summary>
        None = 0,
        /// <summary>
        /// For inserted events
        /// </summary>
        Inserted = 1,
        /// <summary>
        /// For updated events
        /// </summary>
        Updated = 2,
        /// <summary>
        /// For deleted events
        /// </summary>
        Deleted = 3,
        /// <summary>
        /// For replace events
        /// </summary>
        Replaced = 4
    }
}
