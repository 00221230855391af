using System.Web;

namespace MyPhone.Enums
{
    /// <summary>
    /// Distinct codes from 2000 upward. Const values are copied into referencing assemblies at
    /// compile time, so changing one needs those assemblies rebuilt.
    /// </summary>
    public static class CustomRIAErrCodes
    {
        /// <summary>
        /// Error returned by service before it recycles
        /// </summary>
        public const int ServiceRecycle = 2000;

        /// <summary>
        /// Error returned when no data is available for the user
        /// </summary>
        public const int NoExtDataAvailable = 2001;

        /// <summary>
        /// Error used when the server failed to save a specific entity
        /// </summary>
        public const int InvalidObjectForSave = 2002;

        /// <summary>
        /// Unauthenticated user
        /// </summary>
        public const int UserUnauthenticated = 2003;

        /// <summary>
        /// The user is disabled
        /// </summary>
        public const int UserDisabled = 2004;

        /// <summary>
        /// No conference places are available
        /// </summary>
        public const int NoConferencePlacesAvailable = 2005;
    }
}
