/*
 * Wraps one phone-system extension as a RIA domain entity for a single client. The constructor
 * taking a SerializableExtension builds the per-extension managers. UpdateObject then copies
 * fields from a system Extension, reads system parameters and extension properties, and can queue
 * a missed-call check. Going the other way, SaveUpdates receives the client's ChangeSet. It writes
 * changed scalar fields to the cached system Extension, passes hours and client-setting changes to
 * their own objects, and refreshes the phone book on a pool thread when a name changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using System.ServiceModel.DomainServices.Server;
using System.Threading;
using System.Web;
using AssistantClient.Web.Models.MyPhone.DataHolders;
using AssistantClient.Web.Models.MyPhone.Enums;
using AssistantClient.Web.Models.Settings.DataHolders;
using AssistantClient.Web.Models.Shared;
using AssistantClient.Web.Utilities;
using LoggerNet;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.ObjectModel.Operations;
using Sollavex.Assistant.Utilities;
using static Sollavex.Assistant.Utilities.Utils;
using Sollavex.Assistant.WCF;
using ExtensionMethodsRepo.MiscellaneousExtensions;
using SOLLAVEX.Configuration;

namespace AssistantClient.Web.Models.MyPhone
{
    //Class Name in object Model: SerializableExtension
    public class MyPhoneExtension
    {
        /// <summary>
        /// These managers are created only by the constructor that takes a SerializableExtension.
        /// On an instance built with the parameterless constructor, Forward, VoiceMail, CallHistory
        /// and PhBook return null.
        /// </summary>
        ExtProfilesManager _profilesManger;
        ExtVoiceMailManger _voiceMailManager;
        ExtCallHistManager _callHistManager;
        ExtPhoneBookManager _phBookManager;
        /// <summary>
        /// Source object passed to the constructor; it is held until Dispose sets it to null.
        /// </summary>
        SerializableExtension _pollingDuplexExt;

        [Key]
        public int ID { get; set; }

        //TraversalProperty to be able to load in one service call.
        //Changes are commit thrugh this property.
        [Include, Composition, Association("ExtHoursSett", "ID", "ExtID")]
        public ExtCustomHours ExtHrSettings { get; set; }

        /// <summary>
        /// Association ties ClientSettings.ExtID to this ID. Include sends the settings with the
        /// entity, and Composition brings their edits back inside this entity's ChangeSet.
        /// </summary>
        [Include, Composition, Association("ClientSettings", "ID", "ExtID")]
		public ClientSettings LocalSettings { get; set; }

        public string Number { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        [CustomValidation(typeof(Validators), "ValidateEmail")]
        public string EmailAddress { get; set; }
        public string SIPID { get; set; }
        [CustomValidation(typeof(Validators), "ValidateAuthID")]
        public string AuthID { get; set; }
        public string AuthPassword { get; set; }
        public string OutboundCallerID { get; set; }
        public string MobileNumber { get; set; }
        [CustomValidation(typeof(Validators), "ValidatePin")]
        public string ExtP { get; set; }
        public VMPlayMsgDateTimeType VMPlayMsgDateTime { get; set; }
        public VMEmailOptionsType VMEmailOptions { get; set; }
        public bool VMEnabled { get; set; }
        public bool VMPlayCallerID { get; set; }
        public bool ShowMyPhoneAuth { get; set; }
        public bool HideMyPhoneFwrdRulesTab { get; set; }
        public bool HideMyPhoneExtDetailsTab { get; set; }
        public bool HasMissedCalls { get; set; }
        public int  MissedCallsTimeout { get; set; }
        public string IntercomCode { get; set; }
        public ExtProfileID ProfileBeforeIdle { get; set; }

        internal ExtProfilesManager Forward
        {
            get
            {
                return _profilesManger;
            }
        }
        internal ExtVoiceMailManger VoiceMail { get { return _voiceMailManager; } }
        internal ExtCallHistManager CallHistory { get { return _callHistManager; } }

		internal ExtPhoneBookManager PhBook { get { return _phBookManager; } }

        /// <summary>
        /// When true, the next UpdateObject queues a missed-call check. It is set back to false
        /// only after that step completes without throwing, so a failed attempt is retried on the
        /// following update.
        /// </summary>
        internal bool CheckMissedCalls{get;set;}

        /// <summary>
        /// Initialize runs before any field is assigned, so ExtHrSettings is keyed with ID 0 and
        /// ClientSettings receives a null Number.
        /// </summary>
        public MyPhoneExtension()
        {
            Initialize();
            LocalSettings = new ClientSettings(Number, ID);
        }

        /// <summary>
        /// ID is assigned first because every manager and the ClientSettings are keyed by it;
        /// Initialize runs last for the same reason.
        /// </summary>
        public MyPhoneExtension(SerializableExtension pollingExt)
        {
            _pollingDuplexExt = pollingExt;
            ID = pollingExt.ID;
            _profilesManger = new ExtProfilesManager(ID);
            _voiceMailManager = new ExtVoiceMailManger(ID);
            _callHistManager = new ExtCallHistManager(ID, pollingExt.Number);
            _phBookManager = new ExtPhoneBookManager(ID);
            LocalSettings = new ClientSettings(_pollingDuplexExt.SysExtension,ID);
            Initialize();
        }
        
        void Initialize()
        {
            ExtHrSettings = new ExtCustomHours(ID);
        }

        /// <summary>
        /// Only the reference to the source object is dropped; the managers and settings stay in
        /// place.
        /// </summary>
        internal void Dispose()
        {
            _pollingDuplexExt = null;
        }


        internal void UpdateObject(Extension ext, bool loadHrSettings)
        {
            try
            {
                if ((DN)ext == (DN)null)
                {
                    throw new Exception("Invalid(null) extension to update");
                }
                Log.Debug(string.Format("Updating the data for extension: {0}",ext));
                DNProperty prop;
                PhoneSystem sysRoot = PhoneSystem.Root;
                // ID is replaced by ext's hash code. Managers created in the constructor keep the
                // ID they were given at that time.
                ID = ext.GetHashCode();
                Number = ext.Number;
                FirstName = ext.FirstName;
                LastName = ext.LastName;
                EmailAddress = ext.EmailAddress;
                SIPID = ext.SIPID;
                AuthID = ext.AuthID;
                AuthPassword = ext.AuthPassword;
                OutboundCallerID = ext.OutboundCallerID;
                ExtP = ext.VMPIN;
                VMPlayMsgDateTime = ext.VMPlayMsgDateTime;
                VMEmailOptions = ext.VMEmailOptions;
                VMEnabled = ext.VMEnabled;
                VMPlayCallerID = ext.VMPlayCallerID; 

                // A missing INTERCOM parameter yields an empty string, not null.
                Parameter param = sysRoot.GetParameterByName("INTERCOM");
                if (param != null)
                {
                    IntercomCode = param.Value.ToString();
                }
                else
                {
                    IntercomCode = string.Empty;
                }

                prop = ext.GetPropertyByName("MOBILENUMBER");
                if (prop != null)
                {
                    MobileNumber = prop.Value;
                }
                else
                {
                    MobileNumber = String.Empty;
                }

                //Get the System Parameter values for the following props.

                param = sysRoot.GetParameterByName("MYPHONESIPAUTH");
                if (param != null)
                {
                    // Any value other than exactly "0" counts as true, so "1" or "yes" show the
                    // auth section; a missing parameter means false. Both tab flags below follow
                    // the same rule.
                    ShowMyPhoneAuth = !param.Value.Equals("0");
                }
                else
                {
                    ShowMyPhoneAuth = false;
                }

                //Collect Extension Properties

                prop = ext.GetPropertyByName("HIDEFORWARDRULESTAB");
                if (prop != null)
                {
                    HideMyPhoneFwrdRulesTab = !prop.Value.Equals("0");
                }
                else
                {
                    HideMyPhoneFwrdRulesTab = false;
                }

                prop = ext.GetPropertyByName("HIDEEXTENSIONDETAILSTAB");
                if (prop != null)
                {
                    HideMyPhoneExtDetailsTab = !prop.Value.Equals("0");
                }
                else
                {
                    HideMyPhoneExtDetailsTab = false;
                }

                prop = ext.GetPropertyByName(ParameterDefinitions.UserProfileBeforeIdle.Name);
                if (prop != null)
                {
                    //Store last profile before user went idle. Used to determine if to 
                    //change profile back once the user status changes from idle
                    string[] propStrings = prop.Value.Trim().Split(new char[] { '|' });
                    ProfileBeforeIdle = GetExtProfileID(propStrings[0]);
                }
                else
                {
                    ProfileBeforeIdle = ExtProfileID.None;
                }

                //Load custome hours settings if asked.
                if (loadHrSettings)
                {
                    // Hours are refreshed only when the caller asks; otherwise ExtHrSettings keeps
                    // its earlier values.
                    ExtHrSettings.UpdateValues(ext);
                }

                LocalSettings.LoadData();

                if (CheckMissedCalls)
                {
                    try
                    {
                        // The session ID is read here on the request thread and passed as state,
                        // because HttpContext.Current is not available on the pool thread.
                        // CheckHistMissedCalls uses it to address the notification.
                        ThreadPool.QueueUserWorkItem(CheckHistMissedCalls,
                            HttpContext.Current.Session.SessionID);

                        param = PhoneSystem.Root.GetParameterByName("CALLHISTITERIVL");
                        if (param != null)
                        {
                            // A result of int.MaxValue is replaced with 60, the same value used
                            // when the parameter is missing.
                            MissedCallsTimeout = param.Value.StringToInt();
                            if (MissedCallsTimeout == int.MaxValue)
                            {
                                MissedCallsTimeout = 60;
                            }
                        }
                        else
                        {
                            MissedCallsTimeout = 60;
                        }
                        CheckMissedCalls = false;

                    }
                    catch (Exception ex)
                    {
                        Log.Error(string.Format("An error occurred while loading missed call data for extension: {0}",Number));
                        Log.Exception(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error("An error occurred while updating the data");
                Log.Exception(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive: "away" or "Custom 3" return ExtProfileID.None.
        /// </summary>
        internal static ExtProfileID GetExtProfileID(string profileName)    
        {
            switch (profileName)
            {
               case "Available":
                    return ExtProfileID.Available;
               case "Away":
                    return ExtProfileID.Away;
               case "Out of office":
                    return ExtProfileID.OOO;
               case "Custom 1":
                    return ExtProfileID.Custom1;
               case "Custom 2":
                    return ExtProfileID.Custom2;
                default:
                    return ExtProfileID.None;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. state is the session ID string queued by UpdateObject.
        /// </summary>
        private void CheckHistMissedCalls(object state)
        {
            try
            {
                // Asks the call-history manager for missed calls since the time stored in
                // LocalSettings, and keeps the answer in HasMissedCalls.
                HasMissedCalls = _callHistManager.HasMissedCalls(LocalSettings.LastTimeMissedCalledChk);
                if (HasMissedCalls)
                {
                    //If a session was send with params, perform a notification to THIS client to notify 
                    //that he has missed calls.
                    WCFOperations.SingletonInstance.SendHasMissedCalls(ID, Number, state.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("An error occurred while loading missed call data for extension: {0}", Number));
                Log.Exception(ex);
            }
        }

        //To deal with saving the updates to data base. Use the up-most abstraction level
        internal void SaveUpdates(MyPhoneExtension updatedExt, ChangeSet changedSet)
        {
            if (!ObjModelLocalCache.SingletonInstance.Extensions.ContainsKey(ID))
            {
                Log.Error(string.Format("The following extension was removed from cache: {0}", updatedExt.Number));
            }
            // The system Extension is taken from the shared object-model cache by this entity's
            // ID.
            Extension sysExt = ObjModelLocalCache.SingletonInstance.Extensions[ID].SysExtension;
            bool nameChanged = false;
            try
            {
                
                //Scalar Updates

                //Update extension entity.
                MyPhoneExtension original = changedSet.GetOriginal(updatedExt) as MyPhoneExtension;
                // Because of the short-circuit, SaveExtUpdates is skipped when no original exists,
                // so nameChanged stays false and no phone-book refresh follows.
                if (original != null && SaveExtUpdates(updatedExt, sysExt, ref nameChanged))
                {
                    sysExt.Save();
                }

                // Only Update operations on the ExtHrSettings association are collected; each one
                // is saved against the same system Extension.
                IEnumerable<ExtCustomHours> hrSettChanges = changedSet
                    .GetAssociatedChanges(updatedExt, e => e.ExtHrSettings, ChangeOperation.Update).Cast<ExtCustomHours>();
                //Deal with Time Group Changes
                foreach (ExtCustomHours hrSets in hrSettChanges)
                {
                    ExtHrSettings.SaveUpdates(changedSet, hrSets, sysExt);
                }

                IEnumerable<ClientSettings> mySettings = changedSet
                    .GetAssociatedChanges(updatedExt, e => e.LocalSettings, ChangeOperation.Update).Cast<ClientSettings>();

                //Deal with client settings
                foreach (ClientSettings locSet in mySettings)
                {
                    LocalSettings.SaveChanges(locSet);
                }
                
                //Update the phone book directory if name fields changed.
                if(nameChanged)
                {
                    //On another thread to release client to get response immediatley.
                    ThreadPool.QueueUserWorkItem(UpdatePhoneBook, sysExt);
                }

            }
            catch (Exception ex)
            {
                Log.Error(string.Format("An error occurred while saving extension {0}",updatedExt.Number));
                Log.Exception(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Compares each field of this object with updatedExt. For every difference it writes the
        /// new value both to extToSave and to this object, so later comparisons use the saved
        /// state. It returns whether extToSave needs Save. nameChanged turns true only for
        /// FirstName or LastName changes and is never set back to false here.
        /// </summary>
        bool SaveExtUpdates(MyPhoneExtension updatedExt, Extension extToSave, ref bool nameChanged)
        {
            bool changeMade = false;
            try
            {
                if (Number != updatedExt.Number)
                {
                    extToSave.Number = updatedExt.Number;
                    Number = updatedExt.Number;
                    changeMade = true;
                }
                if (FirstName != updatedExt.FirstName)
                {
                    nameChanged = true;
                    extToSave.FirstName = updatedExt.FirstName;
                    FirstName = updatedExt.FirstName;
                    changeMade = true;
                }
                if (LastName != updatedExt.LastName)
                {
                    nameChanged = true;
                    extToSave.LastName = updatedExt.LastName;
                    LastName = updatedExt.LastName;
                    changeMade = true;
                }
                if (EmailAddress != updatedExt.EmailAddress)
                {
                    extToSave.EmailAddress = updatedExt.EmailAddress;
                    EmailAddress = updatedExt.EmailAddress;
                    changeMade = true;
                }
                if (SIPID != updatedExt.SIPID)
                {
                    extToSave.SIPID = updatedExt.SIPID;
                    SIPID = updatedExt.SIPID;
                    changeMade = true;
                }
                if (AuthID != updatedExt.AuthID)
                {
                    extToSave.AuthID = updatedExt.AuthID;
                    AuthID = updatedExt.AuthID;
                    changeMade = true;
                }
                if (AuthPassword != updatedExt.AuthPassword)
                {
                    extToSave.AuthPassword = updatedExt.AuthPassword;
                    AuthPassword = updatedExt.AuthPassword;
                    changeMade = true;
                }
                if (OutboundCallerID != updatedExt.OutboundCallerID)
                {
                    extToSave.OutboundCallerID = updatedExt.OutboundCallerID;
                    OutboundCallerID = updatedExt.OutboundCallerID;
                    changeMade = true;
                }
                // The mobile number is stored as an extension property whether or not any rule
                // changes. It sets changeMade only when a forwarding rule was rewritten. Example:
                // old "555", new "777", and a Mobile rule whose External is "555": that rule is
                // updated and Save is triggered.
                if (MobileNumber != updatedExt.MobileNumber)
                {
                    if (UpMobileNoForRules(extToSave, MobileNumber, updatedExt.MobileNumber))
                    {
                        changeMade = true;
                    }
                    extToSave.CreateOrUpdateProp(updatedExt.MobileNumber, ParameterDefinitions.MobileNumber);
                    MobileNumber = updatedExt.MobileNumber;
                }
                if (ExtP != updatedExt.ExtP)
                {
                    extToSave.VMPIN = updatedExt.ExtP;
                    ExtP = updatedExt.ExtP;
                    changeMade = true;
                }
                if (VMPlayMsgDateTime != updatedExt.VMPlayMsgDateTime)
                {
                    extToSave.VMPlayMsgDateTime = updatedExt.VMPlayMsgDateTime;
                    VMPlayMsgDateTime = updatedExt.VMPlayMsgDateTime;
                    changeMade = true;
                }
                if (VMEmailOptions != updatedExt.VMEmailOptions)
                {
                    extToSave.VMEmailOptions = updatedExt.VMEmailOptions;
                    VMEmailOptions = updatedExt.VMEmailOptions;
                    changeMade = true;
                }
                if (VMEnabled != updatedExt.VMEnabled)
                {
                    extToSave.VMEnabled = updatedExt.VMEnabled;
                    VMEnabled = updatedExt.VMEnabled;
                    changeMade = true;
                }
                if (VMPlayCallerID != updatedExt.VMPlayCallerID)
                {
                    extToSave.VMPlayCallerID = updatedExt.VMPlayCallerID;
                    VMPlayCallerID = updatedExt.VMPlayCallerID;
                    changeMade = true;
                }
            }
            catch (Exception ex)
            {
                Log.Error(string.Format("An error occurred while saving extension {0}", updatedExt.Number));
                Log.Exception(ex);
                throw ex;
            }
            return changeMade;
        }

        /// <summary>
        /// Rewrites the External target of rules whose destination is MobileNumberOrMobile, Mobile
        /// or ExtensionOrMobile and equals oldMobile. Every rule is added to the list, changed or
        /// not, so the array assigned back keeps all rules in their original order; the assignment
        /// happens only when at least one rule changed.
        /// </summary>
        bool UpMobileNoForRules(Extension sysExt, string oldMobile, string newMobile)
        {
            bool ruleUpdated = false;
            List<ExtensionRule> rules = new List<ExtensionRule>();
            foreach (ExtensionRule rule in sysExt.ForwardingRules)
            {
                if (rule.Forward.To == DestinationType.MobileNumberOrMobile ||
                    rule.Forward.To == DestinationType.Mobile ||
                    rule.Forward.To == DestinationType.ExtensionOrMobile)
                {
                    if (rule.Forward.External == oldMobile)
                    {
                        rule.Forward.External = newMobile;
                        ruleUpdated = true;
                    }
                }
                rules.Add(rule);
            }
            if (ruleUpdated)
            {
                sysExt.ForwardingRules = rules.ToArray<ExtensionRule>();
            }
            return ruleUpdated;

        }

        /// <summary>
        /// Runs on a thread-pool thread, so the save response does not wait for the directory
        /// refresh.
        /// </summary>
        static void UpdatePhoneBook(object state)
        {
            ExtPhoneBookManager.PhoneBookUpdateDirectory(state as DN, true);
        }
    }
}
