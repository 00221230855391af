/*
 * Holds a conference's display name, PIN and conference place extension as plain get/set
 * properties, with no checks on the values.
 */
using SOLLAVEX.Configuration;


namespace AssistantClient.Web.Controller
{
    public class MyPhoneConference
    {
       #region Members

        private string pin;
        private string name;
        private ConferencePlaceExtension conferencePlace;

        #endregion

        #region Public Properties

        /// <summary>
        /// GetDNName in SerializableExtension reads this Name to label a forwarding destination
        /// that is a registered conference place.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string PIN
        {
            get { return pin; }
            set { pin = value; }
        }

        public ConferencePlaceExtension ConferencePlace
        {
            get { return conferencePlace; }
            set { conferencePlace = value; }
        }

        #endregion
    
    
    }
}
