/*
 * String constants that name the five status profiles, each with a paired Dummy name, plus names
 * for the exceptions and custom-hours entries. Because these are const, their text is copied into
 * referencing assemblies at compile time, so changing a value requires rebuilding those
 * assemblies.
 */
namespace AssistantClient.Web.Utilities
{
    public static class ProfileNames
    {
        public const string AvailableProfile = "Available";
        public const string AvailableDummyProfile = "AvailableDummy";

        public const string AwayProfile = "Away";
        public const string AwayDummyProfile = "AwayDummy";

        public const string OutOfficeProfile = "Out of office";
        public const string OutOfficeDummyProfile = "Out of office Dummy";

        public const string Custom1Profile = "Custom 1";
        public const string Custom1DummyProfile = "CustomDummy 1";

        public const string Custom2Profile = "Custom 2";
        public const string Custom2DummyProfile = "CustomDummy 2";

        public const string ExceptionProfile = "Exceptions";

        public const string CustomHours = "CustomHours";
    }
}
