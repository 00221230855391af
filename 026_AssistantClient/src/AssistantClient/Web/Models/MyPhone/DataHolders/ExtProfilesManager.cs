using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.ServiceModel.DomainServices.Server;
using AssistantClient.Web.Models.MyPhone.DataHolders;
using AssistantClient.Web.Utilities;
using Sollavex.Assistant.ObjectModel.Operations;
using System.ServiceModel.DomainServices.Hosting;

namespace AssistantClient.Web.Models.MyPhone.DataHolders
{
    /// <summary>
    /// Holds the forwarding profiles of one extension for the client. Profiles are keyed by the
    /// hash code of the system profile, and FwdProfiles is rebuilt from that dictionary on each
    /// update.
    /// </summary>
    public class ExtProfilesManager
    {
        List<LocalFWProfile> _profilesLst;
        /// <summary>
        /// Lives across updates so an existing LocalFWProfile keeps its ID while its system profile
        /// keeps the same hash code.
        /// </summary>
        Dictionary<int, LocalFWProfile> _profilesDict = new Dictionary<int,LocalFWProfile>();

        /// <summary>
        /// Only this constructor sets ExtID. The public one leaves it at zero.
        /// </summary>
        internal ExtProfilesManager(int extID)
        {
            this.ExtID = extID;
            Initialize();

        }

        public ExtProfilesManager()
        {
            Initialize(); 
        }

        private void Initialize()
        {
            // Each manager gets a new ID. Its profiles point back to it through FqID for the
            // composition association.
            this.ID = Guid.NewGuid();
            _profilesLst = new List<LocalFWProfile>();
        }

        [Key]
        public Guid ID { get; set; }
        
        public int ExtID { get; set; }

        public bool HasDeflect { get; set; }

        [Composition, Association("ExtProfilesAssociation", "ID", "FqID"), Include]
        public List<LocalFWProfile> FwdProfiles
        {
            get
            {
                return _profilesLst;
            }
            set{ _profilesLst = value; }
        }

        /// <summary>
        /// Rebuilds the profile list from the system extension and never throws. Any failure, null
        /// input included, is logged, and the list may then stay cleared or partly filled.
        /// </summary>
        internal void UpdateProfiles(SOLLAVEX.Configuration.Extension ext)
        {
            try
            {
                if (ext == null)
                {
                    throw new Exception("Invalid(null) extension to update");
                }

                LoggerNet.Log.Debug(string.Format("Update extension profiles: {0} before sending it to client", ext != null ? ext.Number : string.Empty));
                // The list is cleared first and refilled from the dictionary at the end, so an
                // exception in between leaves it empty.
                _profilesLst.Clear();

                SOLLAVEX.Configuration.FwdProfile[] sysProfiles = ext.FwdProfiles;
                // Starts by marking every known profile for deletion. CreateOrUpProfile unmarks
                // each one still present in the system.
                List<int> keysToDelete = new List<int>(_profilesDict.Keys);

                bool hasExceptionsProfile = false;
                
                foreach (SOLLAVEX.Configuration.FwdProfile sysProfile in sysProfiles)
                {
                    // Profiles whose name contains "dummy" in any case, and the profile named
                    // "CustomHours", are never shown to the client.
                    if (!sysProfile.Name.ToLower().Contains("dummy") && !sysProfile.Name.Equals("CustomHours"))
                    {
                        CreateOrUpProfile(sysProfile, keysToDelete, ext);
                        if (sysProfile.Name.Equals("Exceptions"))
                        {
                            hasExceptionsProfile = true;
                        }
                    }
                }

                /// Accoring to PM decision the Exception profile will be dispalyed for every extension. In this way it will be possible to configure exception easely
                /// Now if a profile is missing it will be created based on other profiles. 
                /// 
                if (!hasExceptionsProfile)
                {
                    // Refresh runs before the lookup so a profile created since the last load is
                    // found rather than created again.
                    ext.Refresh();
                    SOLLAVEX.Configuration.FwdProfile localProfile = LocalFWProfile.GetFwProfile("Exceptions", ext);
                    if (null == localProfile)
                    {
                        //// It will be created on the TR side and will be copy of Available profile
                        localProfile = ext.CreateFwdProfile("Exceptions");
                        // It is saved before it is mapped so the system object exists before its
                        // hash code becomes the dictionary key.
                        localProfile.Save();
                    }

                    CreateOrUpProfile(localProfile, keysToDelete, ext);
                }

                /////remove old profiles
                if (keysToDelete.Count > 0)
                {
                    foreach (int key in keysToDelete)
                    {
                        if (_profilesDict.ContainsKey(key))
                        {
                            _profilesDict.Remove(key);
                        }
                    }
                }

                /////update profile list
                _profilesLst.AddRange(_profilesDict.Values.ToList());
                ///// Update deflect state
                ///// This check could be too costly and could be performed on demand only on client from specific setting
                HasDeflect = this.HasDeflectSupport(ext.GetTenant(), ext);
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(string.Format("An error occurred while updating the profiles for extension: {0}", ext != null ? ext.Number : string.Empty));
                LoggerNet.Log.Exception(ex);
            }
        }

        /// <summary>
        /// Adds or updates one local profile keyed by profile.GetHashCode(). A new hash code for
        /// the same system profile would show up as a new local profile with the old one removed.
        /// </summary>
        private void CreateOrUpProfile(SOLLAVEX.Configuration.FwdProfile profile, List<int> keysToDelete, SOLLAVEX.Configuration.Extension ext)
        {
            LocalFWProfile locProfile;
            int profileHashCode = profile.GetHashCode();

            bool isProfileNew;
            if (_profilesDict.ContainsKey(profileHashCode))
            {
                locProfile = _profilesDict[profileHashCode];
                isProfileNew = false;
                /////profile still exist, it wont be deleted
                keysToDelete.Remove(profileHashCode);
            }
            else
            {
                locProfile = new LocalFWProfile(profile.GetHashCode(), this.ID);
                _profilesDict[profileHashCode] = locProfile; 
                isProfileNew = true;
            }

            locProfile.UpdateProfile(profile, ext, isProfileNew);
        }

        /// <summary>
        /// Applies the client's profile updates to the system extension. It throws when the
        /// extension is no longer in the cache, and updates for unknown profile IDs are logged and
        /// skipped.
        /// </summary>
        internal void SaveprofilesChanges(ChangeSet changedSet, ExtProfilesManager updatedProfileContainer, MyPhoneExtension updatedExt)
        {
            if (!Sollavex.Assistant.ObjectModel.Operations.ObjModelLocalCache.SingletonInstance.Extensions.ContainsKey(updatedProfileContainer.ExtID))
            {
                LoggerNet.Log.Error(string.Format("The following extension was removed from cache: {0}", updatedExt.Number));
                LoggerNet.Log.Error(string.Format("Profile changes cannot be saved because the extension was removed from system"));
                throw new Exception("User removed from system");
            }
            
            SOLLAVEX.Configuration.Extension sysAssociatedExt = Sollavex.Assistant.ObjectModel.Operations.ObjModelLocalCache.SingletonInstance.Extensions[updatedProfileContainer.ExtID].SysExtension;
            LoggerNet.Log.Info(string.Format("Saveing profile changes for extension: {0}", sysAssociatedExt));            
            List<LocalFWProfile> updatedProfiles = null;

            foreach (LocalFWProfile updatedProfile in changedSet.GetAssociatedChanges(updatedProfileContainer, profileContainer => profileContainer.FwdProfiles, ChangeOperation.Update))
            {
                if (_profilesDict.ContainsKey(updatedProfile.ID))
                {
                    if (null == updatedProfiles)
                    {
                        updatedProfiles = new List<LocalFWProfile>();
                    }

                    updatedProfiles.Add(updatedProfile);
                }
                else
                {
                    LoggerNet.Log.Error(string.Format("Invalid update for extension: {0} on profile {1}", updatedExt.Number, updatedProfile));
                }
            }

            /////DEBUG
            foreach (SOLLAVEX.Configuration.FwdProfile fwprofile in sysAssociatedExt.FwdProfiles)
            {
                List<string> rules = new List<string>();
                foreach (SOLLAVEX.Configuration.ExtensionRule rule in fwprofile.ForwardingRules)
                {
                    rules.Add(string.Format("ID:{0} rule:{1}",rule.GetHashCode(), rule));
                }
                LoggerNet.Log.Debug(string.Format("Profile: {0} {1}",fwprofile.Name, string.Join("\r\n", rules.ToArray())));
            }

            if (updatedProfiles != null && updatedProfiles.Count>0)
            {
                // The sort applies updates in priority order: Available, Away, Out of office,
                // Custom 1, Custom 2, then all others.
                updatedProfiles.Sort(CompareProfileByName);

                List<string> updatedSysPofiles = new List<string>();
                // Every submitted name goes in here, including profiles whose rules did not
                // change, so active-profile settings still sync.
                List<string> updatedProfileNames = new List<string>();

                foreach (LocalFWProfile updateProfile in updatedProfiles)
                {
                    LoggerNet.Log.Debug(string.Format("saving profile: {0}", updateProfile.Name));
                    updatedProfileNames.Add(updateProfile.Name);
                    if (_profilesDict[updateProfile.ID].SaveProfileUpdates(changedSet, updateProfile, sysAssociatedExt))
                    {
                        updatedSysPofiles.Add(updateProfile.Name);
                    }
                }

                // Dependent profiles are saved only from the names whose rules did change.
                this.UpDependetProfiles(updatedSysPofiles, sysAssociatedExt);

                bool hasDataSaved = this.SaveProfileDataToExt(sysAssociatedExt, updatedProfileNames);
                        
                /////The profile data was not saved in DN data
                if (!hasDataSaved)
                {
                    // When SaveProfileDataToExt saved nothing, the extension is saved here once,
                    // so the profile changes are not lost.
                    sysAssociatedExt.Save(); 
                }
            }
        }

        /////TR will return data for profiles which in not set on the TR side
        /////If tr will be set for Available profile and Custom1 is not set
        /////TR will return the settings for Custom1 profile based on the Available. 
        /////Based on this a correct setting is setup for this profiles if one of them changes.
        /////the properties are saved in the DN for prifile Custom(1-5) or Available
        /////the custom soft ringe me data are not save
        private bool SaveProfileDataToExt(SOLLAVEX.Configuration.Extension sysExt, List<string> upProfiles)
        {
            // Copies the active profile's stored timeout, busy detection and mobile-ring values
            // onto the extension. This happens only when that profile was submitted and is
            // "Available" or "Custom 1". It returns true only if the extension itself was saved
            // here.
            string activeProfileName = sysExt.CurrentProfile != null ? sysExt.CurrentProfile.Name : null;
            if (activeProfileName!=null && upProfiles.Contains(activeProfileName))
            {
                if ((activeProfileName == "Available") ||
                    (activeProfileName == "Custom 1"))    
                {
                    SOLLAVEX.Configuration.DNProperty timeOutProp = null;
                    SOLLAVEX.Configuration.DNProperty busyDetProp = null;
                    SOLLAVEX.Configuration.DNProperty ringMeDataprop = null;
                    bool needUpdateExt = false;

                    switch (activeProfileName)
                    {
                        case "Available":
                            {
                                timeOutProp = this.GetSysExtProperty(ParameterDefinitions.ExtAvailableTimeout.Name, sysExt, true);
                                busyDetProp = this.GetSysExtProperty(ParameterDefinitions.ExtAvBusyDetect.Name, sysExt, false);
                                ringMeDataprop = GetSysExtProperty(ParameterDefinitions.RingMobileAv.Name, sysExt, false);
                                break;
                            }

                        case "Custom 1":
                            {
                                timeOutProp = this.GetSysExtProperty(ParameterDefinitions.ExtCustom1Timeout.Name, sysExt, true);
                                busyDetProp = this.GetSysExtProperty(ParameterDefinitions.ExtCustom1BusyDetect.Name, sysExt, false);
                                ringMeDataprop = GetSysExtProperty(ParameterDefinitions.RingMobileCust1.Name, sysExt, false);
                                break;
                            }
                    }

                    SOLLAVEX.Configuration.DNProperty prop = null;
                    prop = sysExt.GetPropertyByName(ParameterDefinitions.RingMobile.Name);

                    if (ringMeDataprop!=null)
                    {
                        // The shared RingMobile property is written only when it is missing or
                        // differs from the profile's value.
                        if (prop==null || (!prop.Value.Equals(ringMeDataprop.Value)))
                        {
                            // This property change does not set needUpdateExt, so it does not on
                            // its own make this method report a save.
                            Sollavex.Assistant.Utilities.Utils.CreateOrUpdateProp(sysExt, ringMeDataprop.Value, ParameterDefinitions.RingMobile);
                        }
                    }

                    if (timeOutProp != null)
                    {
                        int noAnswerTimeout = Sollavex.Assistant.Utilities.Utils.TypeConvertors.StringToInt(timeOutProp.Value);
                        if (noAnswerTimeout != sysExt.NoAnswerTimeout) 
                        {
                            sysExt.NoAnswerTimeout = noAnswerTimeout;
                            needUpdateExt = true;
                        }
                    }

                    if (busyDetProp != null)
                    {
                        // Only the value "1" maps to Desk detection. Any other value, including an
                        // empty one, maps to None.
                        SOLLAVEX.Configuration.BusyDetectionType busyDetect = busyDetProp.Value == "1" ?SOLLAVEX.Configuration.BusyDetectionType.Desk: SOLLAVEX.Configuration.BusyDetectionType.None;
                        if (busyDetect != sysExt.BusyDetection)
                        {
                            sysExt.BusyDetection = busyDetect;
                            needUpdateExt = true;
                        }
                    }

                    if (needUpdateExt)
                    {
                        sysExt.Save();
                    }

                    return needUpdateExt;
                }
            }

            return false;
        }

        /// <summary>
        /// When refresh is true and the property is missing, the extension is reloaded once and the
        /// property is looked up again. The result can still be null.
        /// </summary>
        private SOLLAVEX.Configuration.DNProperty GetSysExtProperty(string name, SOLLAVEX.Configuration.Extension sysExt, bool refresh)
        {
            SOLLAVEX.Configuration.DNProperty timeOutProp = sysExt.GetPropertyByName(name);
            if (refresh && timeOutProp == null)
            {
                sysExt.Refresh();
                timeOutProp = sysExt.GetPropertyByName(name);
            }

            return timeOutProp;
        }

        /////There are to sets of related profiles.
        /////In Out of office -> Custom 2
        /////In Available -> Custom 1
        /////This is decribed on the TR site and client application have the same information
        ///// the purpose of this method is to update the dependent profile based on the updated profiles in case they have shared rule
        ///// for example if the Out of offcie is udpated and has shared rule with Custom 2 profile then Custom 2 will be updated too.
        ///// If only Custom 2 is updated the Out of office will not be updated.
        private void UpDependetProfiles(List<string> upProfiles, SOLLAVEX.Configuration.Extension sysExt)
        {
            LocalFWProfile locProfile = null;

            //// UpProfile is list which stores the name of all profiles wich are actully updated
            //// The local variable _profilesLst stores all the updated profiles
            //// Even if the rules are not changed for a profile this _profilesLst will load the current rules for this profile.
            //// upProfiles -> is the list which stores the profiles which have updated roules

            //// refresh is called to load from TR
            //// allowed hours exceptions aciveprofile
            if (upProfiles.Contains("Available") &&
                !upProfiles.Contains("Custom 1"))
            {
                // Refresh runs before the shared-rule check so it sees rules just saved for
                // Available.
                sysExt.Refresh();
                /////check whether the custom 1 has shared rules with available
                if (LocalFWProfile.HasSharedRules(sysExt, "Custom 1", new string[] { "AvailableDummy" }))
                {
                    locProfile = GetProfileByName("Custom 1");
                    if (locProfile != null)
                    {
                        LoggerNet.Log.Debug(string.Format("Saving dependent profile: {0}, ", "Custom 1"));
                        // The dummy names given here and below select which shared rules are
                        // rewritten in the dependent profile.
                        locProfile.SaveAvCust1Profile(sysExt, "CustomDummy 1", true, new string[] { "AvailableDummy" });
                    }
                }
            }

            // An update to Away can change both Out of office and Custom 2 when they share its
            // rules.
            if (upProfiles.Contains("Away") &&
                !upProfiles.Contains("Out of office"))
            {
                sysExt.Refresh();
                if (LocalFWProfile.HasSharedRules(sysExt, "Out of office", new string[] { "AwayDummy" }))
                {
                    locProfile = GetProfileByName("Out of office");
                    if (locProfile != null)
                    {
                        LoggerNet.Log.Debug(string.Format("Saving dependent profile: {0}, ", "Out of office"));
                        locProfile.SaveFWAllProfile(sysExt, "Out of office Dummy", true, new string[] { "AwayDummy" });
                    }
                }

                if (!upProfiles.Contains("Custom 2") && LocalFWProfile.HasSharedRules(sysExt, "Custom 2", new string[] { "AwayDummy" }))
                {
                    locProfile = GetProfileByName("Custom 2");
                    if (locProfile != null)
                    {
                        LoggerNet.Log.Debug(string.Format("Saving dependent profile: {0}, ", "Custom 2"));
                        locProfile.SaveFWAllProfile(sysExt, "CustomDummy 2", true, new string[] { "AwayDummy", "Out of office Dummy" });
                    }
                    // This return ends the method either way, so the Out of office branch below
                    // never runs when Away was updated.
                    return;
                }
            }
            else if(upProfiles.Contains("Away") && upProfiles.Contains("Out of office") ||
                upProfiles.Contains("Out of office"))
            {
                //// if out of office present the dummy of awaypresent not but the rule for non business hours is not checked then this is the same with away profile.
                //// it means there is no way to solve this through dummy
                //// this situation is not valid
                if (!upProfiles.Contains("Custom 2"))
                {
                    sysExt.Refresh();
                    if (LocalFWProfile.HasSharedRules(sysExt, "Custom 2", new string[] { "AwayDummy", "Out of office Dummy" }))
                    {
                        locProfile = GetProfileByName("Custom 2");
                        if (locProfile != null)
                        {
                            LoggerNet.Log.Debug(string.Format("Saving dependent profile: {0}, ", "Custom 2"));
                            locProfile.SaveFWAllProfile(sysExt, "CustomDummy 2", true, new string[] { "AwayDummy", "Out of office Dummy" });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the first profile with exactly this name, matched by case, or null when the list
        /// has none.
        /// </summary>
        private LocalFWProfile GetProfileByName(string name)
        {
            foreach (LocalFWProfile locProf in _profilesLst)
            {
                if (locProf.Name.Equals(name))
                {
                    return locProf;
                }
            }

            return null;
        }

        /// <summary>
        /// Orders profiles by GetProfilePriority. Equal priorities compare as 0, so their relative
        /// order after List.Sort is not guaranteed.
        /// </summary>
        private int CompareProfileByName(LocalFWProfile profile1, LocalFWProfile profile2)
        {
            int sortVal1 = this.GetProfilePriority(profile1.Name);
            int sortVal2 = this.GetProfilePriority(profile2.Name);

            if (sortVal1 > sortVal2)
            {
                return 1;
            }
            else
            {
                if (sortVal1 < sortVal2)
                {
                    return -1;
                }
            }

            return 0;
        }

        private int GetProfilePriority(string profileName)
        {
            switch (profileName)
            {
                case "Available":
                    {
                        return 6;
                    }

                case "Away":
                    {
                        return 7;
                    }

                case "Out of office":
                    {
                        return 8;
                    }

                case "Custom 1":
                    {
                        return 9;
                    }

                case "Custom 2":
                    {
                        return 10;
                    }
            }

            // Every name not listed gets 20 and sorts after the known profiles.
            return 20;
        }

        /// <summary>
        /// Deflect is supported when any routing rule of any external line of the tenant forwards
        /// internally to this extension. The search stops at the first match.
        /// </summary>
        private bool HasDeflectSupport(SOLLAVEX.Configuration.Tenant tenant, SOLLAVEX.Configuration.Extension ext)
        {
            SOLLAVEX.Configuration.ExternalLine[] extLines = tenant.GetExternalLines();
            foreach (SOLLAVEX.Configuration.ExternalLine extLine in extLines)
            {
                foreach (SOLLAVEX.Configuration.ExternalLineRule rule in extLine.RoutingRules)
                {
                    if (rule.Forward.Internal == ext)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
