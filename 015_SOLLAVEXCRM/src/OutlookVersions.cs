namespace SOLLAVEX.CRM
{
    /// <summary>
    /// The Outlook versions the wizard can configure an add-in for.
    /// </summary>
    public enum OutlookVersions
    {
        Outlook2003,
        Outlook2007,
        Outlook2010,
        None
    }
}
