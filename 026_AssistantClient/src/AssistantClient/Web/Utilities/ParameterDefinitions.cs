/*
 * Defines the extension parameters the assistant reads and writes. Each ParameterObj pairs a
 * parameter name with a description, a type and a default value. ParameterDefinitions exposes them
 * as shared static fields. Every entry is declared as a String parameter; the defaults are the
 * integer 0, a dial code or empty text.
 */
using System;

namespace AssistantClient.Web.Utilities
{
    // As in 027 myPhoneInterface, with the profile before idle (the key 005 reads) added.
    public class ParameterObj
    {
        /// <summary>
        /// The parameter's name; each entry below gives it in upper case.
        /// </summary>
        public string Name;
        public string Description;
        public SOLLAVEX.Configuration.ParameterType ParamType;
        /// <summary>
        /// Typed object, so a default can be a number or text; readers must handle both, for
        /// example 0 for the timeouts and "" for the ring-mobile options.
        /// </summary>
        public object DefValue;

        public ParameterObj(string name, string desc, SOLLAVEX.Configuration.ParameterType prmType, object defValue)
        {
            Name = name; Description = desc; ParamType = prmType; DefValue = defValue;

        }
    }


    public class ParameterDefinitions
    {
        /// <summary>
        /// Holds no state; all definitions are static fields, used without an instance.
        /// </summary>
        public ParameterDefinitions()
        {
           
        }

        #region Timeouts
        /// <summary>
        /// Timeout and busy-detect entries exist only for the available and custom1 profiles, and
        /// each defaults to the integer 0.
        /// </summary>
        public static ParameterObj ExtAvailableTimeout = new ParameterObj("EXTAVAILABLETIMEOUT", "The extension no answer timeout for available profile", SOLLAVEX.Configuration.ParameterType.String, 0);

        public static ParameterObj ExtAvBusyDetect = new ParameterObj("EXTAVBUSYDETECT", "The busy detection mechanism for available profile", SOLLAVEX.Configuration.ParameterType.String, 0);

        public static ParameterObj ExtCustom1Timeout = new ParameterObj("EXTCUSTOM1TIMEOUT", "The extension no answer timeout for custom1 profile", SOLLAVEX.Configuration.ParameterType.String, 0);

        public static ParameterObj ExtCustom1BusyDetect = new ParameterObj("EXTCUSTOM1BUSYDETECT", "The busy detection mechanism for custom1 profile", SOLLAVEX.Configuration.ParameterType.String, 0);

        #endregion

        #region Mobile Number
        /// <summary>
        /// Like the timeouts, the mobile number, office-hours options and fax gateway entries
        /// default to the integer 0 rather than to text.
        /// </summary>
        public static ParameterObj MobileNumber = new ParameterObj("MOBILENUMBER", "The mobile number specified for extension", SOLLAVEX.Configuration.ParameterType.String, 0);

        #endregion
        public static ParameterObj OfficeHoursProp = new ParameterObj("OFFICEHOURSPROPERTIES", "Represents the options for office hours on the current extension", SOLLAVEX.Configuration.ParameterType.String, 0);

        #region FaxOverEmail gateway
        public static ParameterObj FaxOverEmailGateway = new ParameterObj("FAXOVEREMAILGATEWAY", "The brivolia fax extension", SOLLAVEX.Configuration.ParameterType.String, 0);
        #endregion

        /// <summary>
        /// The only entry whose default is non-empty text.
        /// </summary>
        public static ParameterObj DialCodeIntercom = new ParameterObj("INTERCOM", "Intercom dial code", SOLLAVEX.Configuration.ParameterType.String, "*9");

        #region Ring mobile dn property definitions
        /// <summary>
        /// One general ring-mobile option, then one for each forwarding profile: available, away,
        /// out of office, custom1 and custom2. All default to empty text.
        /// </summary>
        public static ParameterObj RingMobile = new ParameterObj("RING_MY_MOBILE", "Ring my mobile dn property option", SOLLAVEX.Configuration.ParameterType.String, "");
        public static ParameterObj RingMobileAv = new ParameterObj("RING_MY_MOBILE_AV", "Ring my mobile dn property option for available profile", SOLLAVEX.Configuration.ParameterType.String, "");
        public static ParameterObj RingMobileAway = new ParameterObj("RING_MY_MOBILE_AWAY", "Ring my mobile dn property option for away profile", SOLLAVEX.Configuration.ParameterType.String, "");
        public static ParameterObj RingMobileOutOff = new ParameterObj("RING_MY_MOBILE_OUTOFF", "Ring my mobile dn property option for out of office profile", SOLLAVEX.Configuration.ParameterType.String, "");
        public static ParameterObj RingMobileCust1 = new ParameterObj("RING_MY_MOBILE_CUST1", "Ring my mobile dn property option for custom1 profile", SOLLAVEX.Configuration.ParameterType.String, "");
        public static ParameterObj RingMobileCust2 = new ParameterObj("RING_MY_MOBILE_CUST2", "Ring my mobile dn property option for custom2 profile", SOLLAVEX.Configuration.ParameterType.String, "");
        /// <summary>
        /// Like the ring-mobile entries, it defaults to empty text.
        /// </summary>
        public static ParameterObj UserProfileBeforeIdle = new ParameterObj("USRPROFILEBEFOREIDLE", "The profile the user had before idle", SOLLAVEX.Configuration.ParameterType.String, "");
        #endregion
    }

}
