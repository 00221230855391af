using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.DomainServices.Hosting;
using System.ServiceModel.DomainServices.Server;
using AssistantClient.Web.Models.MyPhone;
using AssistantClient.Web.Models.MyPhone.ChatHistory;
using AssistantClient.Web.Models.MyPhone.DataHolders;
using AssistantClient.Web.Models.MyPhone.Enums;
using Sollavex.Assistant;
using Sollavex.Assistant.MessageContracts;
using Sollavex.Assistant.ObjectModel.Operations;
using Sollavex.Assistant.Utilities;
using Sollavex.Assistant.WCF;
using SOLLAVEX.Configuration;

namespace AssistantClient.Web.Models.Serivice
{
    /// <summary>
    /// The application domain service
    /// </summary>
    [EnableClientAccess(), ServiceBehaviorAttribute(IncludeExceptionDetailInFaults = false, AddressFilterMode = AddressFilterMode.Any)]
    [RequiresAuthentication]
    public class AssistantDomainService : DomainService
    {
        /// <summary>
        /// the current principal
        /// </summary>
        private System.Security.Principal.IPrincipal _user;

        /// <summary>
        /// Initializes the service.
        /// </summary>
        /// <param name="context">The context.</param>
        public override void Initialize(DomainServiceContext context)
        {
            LoggerNet.Log.Trace(string.Format("Context initialized for user: {0}", context.User.Identity.Name));
            base.Initialize(context);

            _user = context.User; //hold as reference for later we need it in cleanup(otherwise will be null)
        }

        /// <summary>
        /// Disposes any resource used by this instance.
        /// </summary>
        /// <param name="disposing">true if the instance needs to be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            LoggerNet.Log.Trace(string.Format("Domain service disposed for user: {0}", _user != null ? _user.Identity.Name : string.Empty));
            _user = null;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when an error occurred in the WCF service method.
        /// Logs the error and returns a custom error response.
        /// </summary>
        /// <param name="errorInfo">The domain service error data.</param>
        protected override void OnError(DomainServiceErrorInfo errorInfo)
        {
            LoggerNet.Log.Trace(string.Format("An error occurred while handling a request from client: {0}", _user != null ? _user.Identity.Name : string.Empty));
            LoggerNet.Log.Exception(errorInfo.Error);
            if (errorInfo.Error is UnauthorizedAccessException && _user.Identity.IsAuthenticated)
            {
                //when the user unintenationally try to access to admin service domain we have to
                //send response that he is not authorized to do that so usg should delete the extension for the
                //logged user
                base.OnError(new DomainServiceErrorInfo(new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.UsrUnauthenticatedErr,(int)DemoDomainErrorCodes.UserUnauthenticatedErr)));
            }
            else
            {
                base.OnError(errorInfo);
            }
        }

        #region query and invoke methods

        /// <summary>
        /// Gets call history for current user and setups the service callback.
        /// </summary>
        /// <param name="extID">The ext ID.</param>
        /// <param name="extNo">The ext no.</param>
        /// <param name="callType">The call type.</param>
        /// <param name="startPos">The start position.</param>
        /// <param name="endPos">The end position.</param>
        /// <returns>Call history holder</returns>
        [Query(IsComposable = false)]
        public ExtCallHistManager GetCallHistory(int extID, string extNo, MyPhone.CallHistory.HistoryCallType callType, int startPos, int endPos)
        {
            ExtCallHistManager newCallHist = null;
            try
            {
                LoggerNet.Log.Info(String.Format("Load call history for extension: {0}", extNo));
                var tmpExt = GetPollingExt(extID);
                if (tmpExt.LoggedInExt == null)
                {
                    LoggerNet.Log.Trace(string.Format("The logged in extension is missing(web server was recycled) for extension: {0}", tmpExt.Number));
                    tmpExt.CreateUserExtension();
                }

                newCallHist = tmpExt.LoggedInExt.CallHistory;
                newCallHist.UpdateCallHistory(callType, startPos, endPos);

                LoggerNet.Log.Info(String.Format("Call history optain successfully for extension: {0}", extNo));
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format(
                                        @"A critical error occurred while obtaining 
                                        call history for client with ID: {0} of extension {1}",
                                         extID, extNo));
                LoggerNet.Log.Exception(e);
                throw e;
            }

            return newCallHist;
        }

        /// <summary>
        /// Gets extension settings for current user
        /// </summary>
        /// <param name="id">The ext ID</param>
        /// <param name="extNo">The ext no.</param>
        /// <param name="loadHrSettings">if set to <c>true</c> load the hr settings.</param>
        /// <returns></returns>
        [Query(IsComposable = false)]
        public MyPhoneExtension GetExtension(int id, string extNo, bool loadHrSettings)
        {
            MyPhoneExtension extension = null;
            try
            {
                LoggerNet.Log.Info(String.Format("Load extension settings for extension: {0}", extNo));

                var tmpExt = GetPollingExt(id);
                if (tmpExt.LoggedInExt == null)
                {
                    LoggerNet.Log.Trace(string.Format("The logged in extension is missing(web server was recycled) for extension: {0}", tmpExt.Number));
                    tmpExt.CreateUserExtension();
                }
                extension = tmpExt.LoggedInExt;

                extension.UpdateObject(tmpExt.SysExtension, loadHrSettings);

                LoggerNet.Log.Info(String.Format("Extension settings loaded successfully for extension: {0}", extNo));
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format(
                                        @"A critical error occurred while obtaining 
                                        the extension settings for client with ID: {0} of extension {1}",
                                        id, extNo));
                LoggerNet.Log.Exception(e);
                throw e;
            }

            return extension;
        }

        /// <summary>
        /// Gets taget forwarding profiles for the current user
        /// </summary>
        /// <param name="id">The ext ID</param>
        /// <param name="extNo">The ext no.</param>
        /// <returns></returns>
        [Query(IsComposable = false)]
        public ExtProfilesManager GetFwProfilesData(int id, string extNo)
        {
            ExtProfilesManager profilesManager = null;
            try
            {
                LoggerNet.Log.Info(String.Format("Load profiles data for extension: {0}", extNo));
                var tmpExt = GetPollingExt(id);
                if (tmpExt.LoggedInExt == null)
                {
                    LoggerNet.Log.Trace(string.Format("The logged in extension is missing(web server was recycled) for extension: {0}", tmpExt.Number));
                    tmpExt.CreateUserExtension();
                }
                profilesManager = tmpExt.LoggedInExt.Forward;
                profilesManager.UpdateProfiles(tmpExt.SysExtension);
                LoggerNet.Log.Info(String.Format("Profile data loaded successfully for extension: {0}", extNo));
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format(
                                        @"A critical error occurred while obtaining 
                                        the forwarding rule data for client with ID: {0} of extension {1}",
                                         id, extNo));
                LoggerNet.Log.Exception(e);
                throw e;
            }

            return profilesManager;
        }

        /// <summary>
        /// Gets voice mail data of the logged in extension
        /// </summary>
        /// <param name="extID">The ext ID.</param>
        /// <param name="extNo">The ext no.</param>
        /// <returns></returns>
        [Query(IsComposable = false)]
        public ExtVoiceMailManger GetVoiceMailData(int extID, string extNo)
        {
            ExtVoiceMailManger voiceMialManager = null;
            try
            {
                LoggerNet.Log.Info(String.Format("Load voice mail data for extension: {0}", extNo));
                var tmpExt = GetPollingExt(extID);
                if (tmpExt.LoggedInExt == null)
                {
                    LoggerNet.Log.Trace(string.Format("The logged in extension is missing(web server was recycled) for extension: {0}", tmpExt.Number));
                    tmpExt.CreateUserExtension();
                }
                voiceMialManager = tmpExt.LoggedInExt.VoiceMail;
                voiceMialManager.UpdateVoiceMail(tmpExt.LoggedInExt.Number);
                LoggerNet.Log.Info(String.Format("Voice mail data loaded successfully for extension: {0}", extNo));
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format(
                                        @"A critical error occurred while obtaining voice mail
                                        data for client with ID: {0} of extension:{1}",
                                        extID,extNo));
                LoggerNet.Log.Exception(e);
                throw e;
            }

            return voiceMialManager;
        }

        /// <summary>
        /// Gets all dns from object model
        /// </summary>
        /// <returns>list of dns</returns>
        public IQueryable<LocalDN> GetDNs()
        {
            return Controller.DNCollection.SingletonInstance.DnList().AsQueryable();
        }

        /// <summary>
        /// Gets the voice mail music file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="extNo">the extension number to whom voice mail file applies</param>
        /// <returns>voice mail music file from file server</returns>
        [Query(IsComposable = false)]
        public WebFile GetVoiceMailFile(string fileName, string extNo)
        {
            CheckOwnExtension(extNo);
            return Models.MyPhone.VoiceMail.GetMusicFile(fileName, extNo);
        }

        /// <summary>
        /// Gets the phone book manager.
        /// </summary>
        /// <returns>user phone book manager in order to initialize in the client</returns>
        [Query(IsComposable = false)]
        public ExtPhoneBookManager GetPhoneBookManager(int id)
        {
            return null;
        }

        /// <summary>
        /// Gets the phone book entry.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        [Query(IsComposable = false)]
        public LocalPhoneBookEntry GetPhoneBookEntry(int id)
        {
            return null;
        }

        public IQueryable<ChatHistMess> GetChatHist(string from, string to)
        {
            CheckOwnExtension(from);
            return ChatHistoryManager.Singleton.GetChatHist(from, to).AsQueryable();
        }

        public IQueryable<ChatHistMess> GetMissedChatHist(string loggedInExtNo)
        {
            CheckOwnExtension(loggedInExtNo);
            return ChatHistoryManager.Singleton.GetMissedChatHist(loggedInExtNo).AsQueryable();
        }

        /// <summary>
        /// Updates the user extension.
        /// </summary>
        /// <param name="myPhoneExt">The updated my phone ext.</param>
        public void UpdateMyPhoneExtension(MyPhoneExtension myPhoneExt)
        {
            try
            {
                if (myPhoneExt == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.InvalidObjectForSaveErr,
                                          (int)DemoDomainErrorCodes.InvalidObjectForSaveErr);
                }

                LoggerNet.Log.Trace(String.Format("Save extension changes for extension: {0}", myPhoneExt));

                var tmpExt = GetPollingExt(myPhoneExt.ID);
                if (tmpExt.LoggedInExt == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr,
                                              (int)DemoDomainErrorCodes.ServerErr);
                }

                LoggerNet.Log.Trace(String.Format("Save extension settings changes for extension with ID: {0} and Number:{1}", myPhoneExt.ID, myPhoneExt.Number ));
                //finally save the changes
                tmpExt.LoggedInExt.SaveUpdates(myPhoneExt, ChangeSet);
                LoggerNet.Log.Trace(String.Format("Extension settings changes saved successfully for extension with ID: {0} and Number:{1}", myPhoneExt.ID, myPhoneExt.Number));
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format(
                                        "An error occurred while saving the extension settings for extension: with ID:{0} and number:{1}",
                                        myPhoneExt.ID,
                                        myPhoneExt.Number));

                LoggerNet.Log.Exception(e);
                throw e;
            }
        }

        
        /// <summary>
        /// Updates the ext profiles manager
        /// </summary>
        /// <param name="fwProfiles">The forwarding profiles.</param>
        public void UpdateExtProfilesManager(ExtProfilesManager fwProfiles)
        {
            string profileExtNum = null;
            try
            {
                if (fwProfiles == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.InvalidObjectForSaveErr, (int)DemoDomainErrorCodes.InvalidObjectForSaveErr);
                }

                var pollingExt = GetPollingExt(fwProfiles.ExtID); 
                if (pollingExt == null || pollingExt.LoggedInExt == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr, (int)DemoDomainErrorCodes.ServerErr);
                }
                profileExtNum = pollingExt.Number;
                LoggerNet.Log.Trace(String.Format("Save forwarding profile changes for extension with ID: {0} and Number:{1}", fwProfiles.ExtID, profileExtNum));
                pollingExt.LoggedInExt.Forward.SaveprofilesChanges(ChangeSet, fwProfiles, pollingExt.LoggedInExt);
                LoggerNet.Log.Trace(String.Format("Profile changes saved successfully for extension with ID: {0} and Number:{1}", fwProfiles.ExtID, profileExtNum));
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format(
                                        "An error occurred while saving the fw rule profile for extension: with ID:{0} and number:{1}",
                                        fwProfiles.ExtID,
                                        profileExtNum));

                LoggerNet.Log.Exception(e);
                throw e;
            }
        }

        /// <summary>
        /// Updates the ext voice mail manger.
        /// </summary>
        /// <param name="updatedVoiceMailMgr">The updated voice mail MGR.</param>
        public void UpdateExtVoiceMailManger(ExtVoiceMailManger updatedVoiceMailMgr)
        {
            string profileExtNum = null;
            try
            {
                if (updatedVoiceMailMgr == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.InvalidObjectForSaveErr, (int)DemoDomainErrorCodes.InvalidObjectForSaveErr);
                }

                var pollingExt = GetPollingExt(updatedVoiceMailMgr.ExtID);
                if (pollingExt == null || pollingExt.LoggedInExt == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr, (int)DemoDomainErrorCodes.ServerErr);
                }
                profileExtNum = pollingExt.Number;
                LoggerNet.Log.Debug(String.Format("Save phone book changes for extension with ID: {0} and Number:{1}", updatedVoiceMailMgr.ExtID, profileExtNum));
                pollingExt.LoggedInExt.VoiceMail.SaveVoiceMailChanges(ChangeSet, updatedVoiceMailMgr);
                LoggerNet.Log.Debug(String.Format("Phone book changes saved successfully for extension with ID: {0} and Number:{1}", updatedVoiceMailMgr.ExtID, profileExtNum));

            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format(
                                        "An error occurred while saving the fw rule profile for extension: with ID:{0} and number:{1}",
                                        updatedVoiceMailMgr.ExtID,
                                        profileExtNum));

                LoggerNet.Log.Exception(e);
                throw e;
            } 
        }

        /// <summary>
        /// Inserts the user phone book from the file.
        /// </summary>
        /// <param name="upPhBookManager">The new ph book manager.</param>
        public void InsertExtPhoneBookManager(ExtPhoneBookManager upPhBookManager)
        {
            try
            {
                if (upPhBookManager == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.InvalidObjectForSaveErr, (int)DemoDomainErrorCodes.InvalidObjectForSaveErr);
                }
                object sysExt = null;
                ExtPhoneBookManager upPhBook;

                if (upPhBookManager.ExtID == -1)
                {
                    //we are dealing with global phone book
                    upPhBook = ObjModelLocalCache.SingletonInstance.GlobalPhoneBook;
                    sysExt = PhoneSystem.Root.GetTenants()[Utils.SingletonInstance.CurrentTenant];
                }
                else
                {
                    var tmpExt = GetPollingExt(upPhBookManager.ExtID);
                    if (tmpExt.LoggedInExt == null)
                    {
                        throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr, (int)DemoDomainErrorCodes.ServerErr);
                    }
                    upPhBook = tmpExt.LoggedInExt.PhBook;
                    sysExt = tmpExt.SysExtension;

                    if (upPhBook == null)
                    {
                        throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr, (int)DemoDomainErrorCodes.ServerErr);
                    }
                }

                upPhBook.SavePhoneBookChanges(upPhBookManager, sysExt);
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while importing phone book for user: {0}", upPhBookManager));
                LoggerNet.Log.Exception(e);
                throw e;
            }
        }

        /// <summary>
        /// Inserts the local phone book entry.
        /// </summary>
        /// <param name="phBookEntry">The local ph book entry.</param>
        public void InsertLocalPhoneBookEntry(LocalPhoneBookEntry phBookEntry)
        {
            if (phBookEntry.EvType == MyPhoneSrv.Enums.EventType.None)
            {
                return;
            }

            UpdatePhBook(phBookEntry);
        }

        /// <summary>
        /// Updates the local phone book entry.
        /// </summary>
        /// <param name="phBookEntry">The local ph book entry.</param>
        public void UpdateLocalPhoneBookEntry(LocalPhoneBookEntry phBookEntry)
        {
            UpdatePhBook(phBookEntry);
        }

        /// <summary>
        /// Removes the local phone book entry.
        /// </summary>
        /// <param name="phBookEntry">The local ph book entry.</param>
        public void RemoveLocalPhoneBookEntry(LocalPhoneBookEntry phBookEntry)
        {
            UpdatePhBook(phBookEntry);
        }

        /// <summary>
        /// Updates the ph book.
        /// </summary>
        /// <param name="phBookEntry">The ph book entry.</param>
        private void UpdatePhBook(LocalPhoneBookEntry phBookEntry)
        {
            try
            {
                LoggerNet.Log.Info(String.Format("Save phone book changes for phone book: {0}", phBookEntry));
                object ext = null;
                if (phBookEntry == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.InvalidObjectForSaveErr, (int)DemoDomainErrorCodes.InvalidObjectForSaveErr); 
                }

                ExtPhoneBookManager upPhBMgr;

                if (phBookEntry.ExtID == -1)
                {
                    //we are dealing with global phone book
                    upPhBMgr = ObjModelLocalCache.SingletonInstance.GlobalPhoneBook;
                    ext = PhoneSystem.Root.GetTenants()[Utils.SingletonInstance.CurrentTenant];
                }
                else
                {
                    var tmpExt = GetPollingExt(phBookEntry.ExtID);
                    if (tmpExt.LoggedInExt == null)
                    {
                        throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr, (int)DemoDomainErrorCodes.ServerErr);
                    }
                    upPhBMgr = tmpExt.LoggedInExt.PhBook;
                    ext = tmpExt.SysExtension;
                    if (upPhBMgr == null)
                    {
                        throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr, (int)DemoDomainErrorCodes.ServerErr);
                    }
                }

                upPhBMgr.HandlePhoneBookChanges(ext, phBookEntry, phBookEntry.EvType);
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while inserting phone book entry: {0}", phBookEntry));
                LoggerNet.Log.Exception(e);
                throw e;
            }
        }

        /// <summary>
        /// Sends the PBX command.
        /// </summary>
        /// <param name="pbxCommand">The PBX command.</param>
        [Invoke]
        public void SendPBXCommand(OPPBXCommand pbxCommand)
        {
            Controller.PBXCommand.SingletonInstance.Send(pbxCommand);
        }

        /// <summary>
        /// Gets the PBX command.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        [Query(IsComposable = false)]
        public OPPBXCommand GetPBXCommand(int id)
        {
            return null;
        }

        /// <summary>
        /// Gets the chat restriction.
        /// </summary>
        /// <returns></returns>
        [Query(IsComposable = false)]
        public Utilities.ChatRestriction GetChatRestriction()
        {
            return null;
        }

        /// <summary>
        /// Sets the profile of a user belfore going into Iddle.
        /// </summary>
        /// <param name="userID">The user ID.</param>
        /// <param name="profileBefIdle">The profile bef idle.</param>
        /// <param name="curProfile">The cur profile.</param>
        /// <param name="setProfBefIdle">if true set the profile of before iddle, else take the profile of before idle as current profile</param>
        [Invoke]
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        public void SetProfileBefIdle(int userID, ExtProfileID profileBefIdle, ExtProfileID curProfile, bool setProfBefIdle)
        {
            try
            {
                var pollingExt = GetPollingExt(userID);
                if (pollingExt == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr, (int)DemoDomainErrorCodes.ServerErr);
                }

                LoggerNet.Log.Trace(string.Format("Set profile before idle for extension :{0}", pollingExt.Number));
                if (pollingExt.LoggedInExt == null)
                {
                    LoggerNet.Log.Trace(string.Format("SetProfileBefIdle The logged in extension is missing(web server was recycled) for extension: {0}", pollingExt.Number));
                    pollingExt.CreateUserExtension();
                }
                string profName = null;
                SOLLAVEX.Configuration.Extension sysExt = null;
                if (pollingExt.SysExtension != null)
                {
                    sysExt = pollingExt.SysExtension;
                }
                else
                {
                    sysExt = PhoneSystem.Root.GetDNByNumber(pollingExt.Number) as Extension;
                    if (sysExt == null)
                    {
                        LoggerNet.Log.Error(String.Format("System extension is null for extension: {0}", pollingExt.Number));
                    }
                }

                //alter profile before idle
                //because user might have moved to offline/normal status i.e
                //to some other profile manually we have to check if he is still
                //iddle before setting the new profile, e.g. the {user is at vacation scenario}
                //when profile is at Idle & user is at vacation, as the time comes to the end of idle he notices the change and set manually
                //to not working anymore, now we have to alter the normal profile depending on last used normal status

                 
                //we had a situation where the client was not closed properly and profile before idle was set to None
                //because after every login i am not setting the bef idle to None(only on close)
                if (setProfBefIdle)
                {
                    profName = Utils.TypeConvertors.ProfIdToProfName(curProfile);
                    pollingExt.LoggedInExt.ProfileBeforeIdle = profileBefIdle;
                    //send the profile before idle to tapi
                    var profBefIdle = Utils.TypeConvertors.ProfIdToProfName(profileBefIdle);
                    if (sysExt != null)
                    {
                        var profBefIdleVal = profBefIdle;
                        //if the client is takking care of queue status change
                        //and the queue status of the extension is logged in to the Q
                        //log the user out of the Q
                        if (pollingExt.LoggedInExt.LocalSettings.ChangeQStatOnIdle && sysExt.QueueStatus != QueueStatusType.QueueStatusLoggedOut)
                        {
                            Controller.PBXCommand.SetQueueStatus(pollingExt.Number, QueueStatusType.QueueStatusLoggedOut, false);
                            profBefIdleVal = string.Format("{0}|{1}", profBefIdleVal, (int)QueueStatusType.QueueStatusLoggedIn);
                        }
                       Utils.CreateOrUpdateProp(sysExt,
                                                         profBefIdleVal,
                                                         Utilities.ParameterDefinitions.UserProfileBeforeIdle);

                    }
                }
                else
                {
                    pollingExt.LoggedInExt.ProfileBeforeIdle = ExtProfileID.None;
                    if (sysExt != null)
                    {
                        var prop = sysExt.GetPropertyByName(Utilities.ParameterDefinitions.UserProfileBeforeIdle.Name);
                       
                        if (prop != null)
                        {
                            var val = prop.Value.Trim().Split('|');
                            prop.Delete();

                            //only recover from idle if user is not still offline, in this way user won't be able
                            //to current status manually, i.e he will have to set his profile to normall then the profile before idle
                            //will get recovered
                            if (Utils.TypeConvertors.ProfIdToProfName(profileBefIdle) != pollingExt.CurrentProfile)
                            {
                                LoggerNet.Log.Info(String.Format("Profile was not updated on out of iddle to: {0} because current profile is  {1} not idle profile", profName, pollingExt.CurrentProfile));
                                return;//exit method, do not update profile, we have removed the profile before iddle anyway
                            }
                            profName = val[0];
                            //update queue status and wait until tapi submits the event

                            //if the status was changet before, thatmeans the val array will contain profileBeforeIdle|queueStatus
                            if (sysExt.QueueStatus != QueueStatusType.QueueStatusLoggedIn && val.Length > 1)
                            {
                                Controller.PBXCommand.SetQueueStatus(pollingExt.Number, QueueStatusType.QueueStatusLoggedIn, false); 
                            }
                        }
                        else
                        {
                            LoggerNet.Log.Info(String.Format("Recover from idle status ignored for extension: {0}", pollingExt));
                            return;
                        }
                    }
                    else
                    {
                        LoggerNet.Log.Info(String.Format("Recover from idle status ignored for extension: {0}", pollingExt));
                        return;
                    }
                }

                if (profName != null)
                {
                    Controller.PBXCommand.SetCurrentProfile(pollingExt.Number, profName);
                }
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while setting profile before idle for extension ID: {0} on action set: {1}", userID, setProfBefIdle));
                LoggerNet.Log.Exception(e);
                //do nothing
            }
        }

        /// <summary>
        /// Sends the chat message.
        /// </summary>
        /// <param name="extNo">The ext no.</param>
        /// <param name="srcExtID">The SRC ext I.</param>
        /// <param name="destIDs">The dest I ds.</param>
        /// <param name="message">The message.</param>
        [Invoke]
        public Utilities.ChatRestriction SendChatMessage(string extNo, int srcExtID, int[] destIDs, string message)
        {
            var chatResrt = WCFOperations.SingletonInstance.SendChatMess(extNo, srcExtID, destIDs, message);
            ChatHistoryManager.Singleton.AddMessToDB(message, extNo, destIDs, chatResrt != null ? chatResrt.LoggedOffIDs : null);
            return chatResrt;
        }

        /// <summary>
        /// Removes the chat history of the  two provided participants.
        /// </summary>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        [Invoke]
        public void ClearChatForUser(string from, string to)
        {
            CheckOwnExtension(from);
            ChatHistoryManager.Singleton.DeleteChat(from, to);
        }

        /// <summary>
        /// Sets the missed calls date time.
        /// </summary>
        /// <param name="extNo">The ext no.</param>
        /// <param name="extID">The ext ID.</param>
        [Invoke]
        public void SetMissedCallsDateTime(string extNo, int extID)
        {
            try
            {
                LoggerNet.Log.Info(String.Format("Setting missed calls date time for extension: {0}", extNo));
                var pollingExt= GetPollingExt(extID);
                if (pollingExt.LoggedInExt == null)
                {
                    throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr, (int)DemoDomainErrorCodes.ServerErr);
                }
                pollingExt.LoggedInExt.LocalSettings.SaveLastTimeMissedCallsChecked(DateTime.Now);
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while setting missed calls date time for extension: {0}", extNo));
                LoggerNet.Log.Exception(e);
                //no operation
            }
        }

        /// <summary>
        /// Hides the missed calls.
        /// </summary>
        /// <param name="extNo">The ext no.</param>
        /// <param name="extID">The ext ID.</param>
        /// <param name="destIDs">The dest I ds.</param>
        [Invoke]
        public void HideMissedCalls(string extNo, int extID, int[] destIDs)
        {
            try
            {
                var pollingExt = GetPollingExt(extID);
                if (pollingExt != null)
                {
                    if (pollingExt.LoggedInExt == null)
                    {
                        throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.ServiceRecycleErr, (int)DemoDomainErrorCodes.ServerErr);
                    }


                    LoggerNet.Log.Info(String.Format("Hide missed calls for extension: {0}", extNo));
                    pollingExt.LoggedInExt.CallHistory.HideCalls(destIDs);
                }
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while hidding missed callsfor extension: {0}", extNo));
                LoggerNet.Log.Exception(e);
                //no operation
            }
        }

        /// <summary>
        /// Determines whether the specified conf ID is a my phone conference and we should manage the participants.
        /// </summary>
        /// <param name="conferenceNumber">The conference number.</param>
        /// <returns>
        ///     <c>true</c> if the specified conf ID is my phone conference; otherwise, <c>false</c>.
        /// </returns>
        [Invoke]
        public bool IsMyPhoneConference(string conferenceNumber)
        {
            return Controller.PBXCommand.SingletonInstance.MyPhoneConferences.ContainsKey(conferenceNumber);
        }

        /// <summary>
        /// Gets the available park no.
        /// </summary>
        /// <returns>the next park number</returns>
        [Invoke]
        public int GetAvailableParkNo()
        {
            return Controller.PBXCommand.SingletonInstance.GetAvailableParkNo();
        }

        /// <summary>
        /// Changes the agent log in status.
        /// </summary>
        /// <param name="agNo">The ag no.</param>
        /// <param name="qNo">The q no.</param>
        /// <param name="agID">The ag ID.</param>
        /// <param name="qID">The q ID.</param>
        /// <param name="logIn">if set to <c>true</c> [log in].</param>
        [Invoke]
        public void ChangeAgLogInStatus(string agNo, string qNo, int agID, int qID, bool logIn)
        {
            QStatProcessor.QueueStatProcessor.Root.SetQueueStatus(logIn, agID, qID, agNo, qNo);
        }
        
        /// <summary>
        /// Checks the conns after the connection was lost for the specified user
        /// </summary>
        [Invoke]
        public void CheckConnsAfterFault(string userNo, int userID, List<int> consToBeChecked)
        {
            LoggerNet.Log.Trace(String.Format("Check connections for user:{0}", userNo));
            try
            {
                LoggedInUser usrToCheckConns = null;
                //Once the asynchronous channel is dead we have to make sure wheather there is any connection that was not deleted since the iis restart
                if (AssistPubSubSrv.UsrIDToUsrLst.ContainsKey(userID))
                {
                    foreach (LoggedInUser user in AssistPubSubSrv.UsrIDToUsrLst[userID])
                    {
                        if (user.MainSessID == System.Web.HttpContext.Current.Session.SessionID)
                        {
                            //this session belongs to our current user, therefore forward the check request to WCFSvr
                            var conns = ObjModelLocalCache.SingletonInstance.Conns;
                            foreach (var id in consToBeChecked)
                            {
                                if (!conns.ContainsKey(id))
                                {
                                    WCFOperations.SingletonInstance.SendConnNotifyDelete(id, user);
                                }
                            }
                            usrToCheckConns = user;
                        }
                    }
                }

                if (usrToCheckConns == null)
                {
                    LoggerNet.Log.Info(String.Format(@"The connections could not be checked for user: 
                                                {0} because there is no client connected on asynchronous channel", userNo));
                }
            }
            catch (Exception e)
            {
                LoggerNet.Log.Error(String.Format("An error occurred while checking connections after user fault. User: {0}", userNo));
                LoggerNet.Log.Exception(e);
            }
        }


        /// <summary>Refuses, as an unauthenticated request, an extension number that is not the logged-in user's own.</summary>
        private void CheckOwnExtension(string extNo)
        {
            if (extNo != _user.Identity.Name)
            {
                throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.UsrUnauthenticatedErr, (int)DemoDomainErrorCodes.UserUnauthenticatedErr);
            }
        }

        /// <summary>
        /// If a seession is setup on this particular node for currently logged in user returns that session
        /// else creates a new session
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns></returns>
        private SerializableExtension GetPollingExt(int id)
        {
            if (ObjModelLocalCache.SingletonInstance.Extensions.ContainsKey(id))
            {
                SerializableExtension tmpExt = ObjModelLocalCache.SingletonInstance.Extensions[id];
                if (tmpExt != null)
                {
                    CheckOwnExtension(tmpExt.Number);
                    return tmpExt;
                }
            }
            LoggerNet.Log.Error(String.Format("Could not find extension for ID: {0}", id));
            throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.UsrNotAvailableErr, (int)DemoDomainErrorCodes.UserNotAvailableErr);
        }

        /// <summary>
        /// Gets the serializable extension with the provided number.
        /// </summary>
        /// <param name="number">The number.</param>
        /// <returns></returns>
        private SerializableExtension GetPollingExt(string number)
        {
            foreach (var ext in ObjModelLocalCache.SingletonInstance.Extensions.Values)
            {
                if (ext.Number == number)
                {
                    return ext;
                }
            }

            LoggerNet.Log.Error(String.Format("Could not find extension for number: {0}", number));
            throw new DomainException(AssistantClient.Web.Resources.ValidationErrorResources.UsrNotAvailableErr, (int)DemoDomainErrorCodes.UserNotAvailableErr);
        }

        #endregion
    }
}
