namespace WebGuiInterface
{
    /// <summary>
    /// Enumerates five profile statuses, Available=0 through Custom2=4; ProfileNames has a
    /// similarly worded string for each.
    /// </summary>
    public enum ExtProfileStatus
    {
        Available,
        Away,
        Outofoffice,
        Custom1,
        Custom2,
    }
}
