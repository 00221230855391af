/*
 * Looks up the error texts by resource name through one shared ResourceManager, in the culture set
 * on Culture.
 */
using System.Globalization;
using System.Resources;

namespace AssistantClient.Web.Resources
{
    /// <summary>The error texts sent to the client, from ValidationErrorResources.resx.</summary>
    public class ValidationErrorResources
    {
        private static readonly ResourceManager _rm =
            new ResourceManager("AssistantClient.Web.Resources.ValidationErrorResources", typeof(ValidationErrorResources).Assembly);

        /// <summary>
        /// When null, the current UI culture is used; setting it fixes one language for every
        /// lookup.
        /// </summary>
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// A name missing from the resources gives null rather than an exception.
        /// </summary>
        public static string InvalidObjectForSaveErr { get { return _rm.GetString("InvalidObjectForSaveErr", Culture); } }
        public static string ServiceRecycleErr { get { return _rm.GetString("ServiceRecycleErr", Culture); } }
        public static string UsrDisabled { get { return _rm.GetString("UsrDisabled", Culture); } }
        public static string UsrNotAvailableErr { get { return _rm.GetString("UsrNotAvailableErr", Culture); } }
        public static string UsrUnauthenticatedErr { get { return _rm.GetString("UsrUnauthenticatedErr", Culture); } }
    }
}
