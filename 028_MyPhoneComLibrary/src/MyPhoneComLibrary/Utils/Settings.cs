namespace MyPhoneComLibrary.Utils
{
    /// <summary>
    /// The phone client's Outlook options; the client sets them before it starts the extension.
    /// </summary>
    public static class Settings
    {
        public static bool IsOutlookIntegrationEn { get; set; }
        public static bool IsOutlookPopupEn { get; set; }
    }
}
