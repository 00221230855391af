/*
 * Fixed profile name strings that pair each status with a Dummy variant, plus names for exceptions
 * and custom hours.
 */
namespace WebGuiInterface
{
    public static class ProfileNames
    {
        public const string AvailableProfile = "Available";

        public const string AvailableDummyProfile = "AvailableDummy";

        public const string AwayProfile = "Away";

        public const string AwayDummyProfile = "AwayDummy";

        /// <summary>
        /// This name contains spaces, unlike the Available and Away names, so any comparison must
        /// match it exactly.
        /// </summary>
        public const string OutOfficeProfile = "Out of office";

        public const string OutOfficeDummyProfile = "Out of office Dummy";

        /// <summary>
        /// In the Custom names, Dummy comes before the number rather than being appended after the
        /// full name.
        /// </summary>
        public const string Custom1Profile = "Custom 1";

        public const string Custom1DummyProfile = "CustomDummy 1";

        public const string Custom2Profile = "Custom 2";

        public const string Custom2DummyProfile = "CustomDummy 2";

        public const string ExceptionProfile = "Exceptions";

        public const string CustomHours = "CustomHours";
    }
}
