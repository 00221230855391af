using System;
using System.ServiceModel.DomainServices.Server.ApplicationServices;

namespace AssistantClient.Web
{
    /// <summary>
    /// Represents an individual user and the custom profile data that is stored for that user.
    /// </summary>
    public class User : UserBase
    {
        public int UserID { get; set; }
        public string FriendlyName { get; set; }
        public string NetTCPPort { get; set; }
        public string Version { get; set; }
        public string PackagePath { get; set; }
        public bool ShowClientErrors { get; set; }

        public string DisplayName
        {
            get
            {
                // An empty or null FriendlyName falls back to the account Name from UserBase.
                return string.IsNullOrEmpty(FriendlyName) ? this.Name : FriendlyName;
            }
        }

        /// <summary>
        /// Read-only alias of UserID, so both always hold the same number.
        /// </summary>
        public int ID
        {
            get { return UserID; }
        }
    }
}
