/*
 * Declares a three-value notification kind and string constants for profile names, where most
 * profiles have a matching Dummy-named counterpart.
 */
namespace CallHistoryService.OtherTasks
{
    /// <summary>
    /// Values are implicitly 0 to 2, so an unset NotifType defaults to Add.
    /// </summary>
    public enum NotifType
    {
        Add,
        Update,
        Delete
    }

    public static class ProfileNames
    {
        public const string AvailableProfile = "Available";
        public const string AvailableDummyProfile = "AvailableDummy";
        public const string AwayProfile = "Away";
        public const string AwayDummyProfile = "AwayDummy";

        public const string OutOfficeProfile = "Out of office";
        public const string OutOfficeDummyProfile = "Out of office Dummy";

        public const string Custom1Profile = "Custom 1";
        /// <summary>
        /// Dummy names follow no single pattern, so use these constants rather than building the
        /// names.
        /// </summary>
        public const string Custom1DummyProfile = "CustomDummy 1";

        public const string Custom2Profile = "Custom 2";
        public const string Custom2DummyProfile = "CustomDummy 2";

        public const string ExceptionProfile = "Exceptions";
        public const string CustomHours = "CustomHours";
    }
}
