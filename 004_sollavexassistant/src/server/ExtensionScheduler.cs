/*
 * Keeps each phone-system extension's forwarding profile, queue login status and external-call
 * permission in line with its office-hours and away-hours schedules. Start loads every extension
 * of the first tenant into _extDict, indexes the start and end of each schedule range in
 * _allHoursDict by weekday and time, and calls CheckExtStatus to put each extension into the state
 * required at that moment. Phone system insert, update and delete events are only queued by the
 * event handlers. The timer callback applies the queue under a writer lock, then, under a reader
 * lock, runs HandleExtTimerUpdate for each extension whose range starts or ends at the tick time.
 * The profile held before Away is kept in _prevCurProfile so that leaving Away can restore the
 * matching profile pair.
 */
using System;
using System.Collections.Generic;
using SOLLAVEX.Configuration;
using sollavex.sip;
using System.Timers;
using System.Threading;


namespace sollavex.assistant.server
{
    /// <summary>
    /// Two kinds of thread use this class: phone system event handlers, which only enqueue
    /// notifications, and the System.Timers.Timer callback, which applies them and handles schedule
    /// boundaries; _rwl, _messQueueSem, _handledExtSemaphore and _stopEvents coordinate them.
    /// </summary>
    internal class ExtensionScheduler
    {
        /// <summary>
        /// Name of the DN property whose value the LocalExtension constructor and
        /// LocalExtension.GetCheckState read to obtain the per-extension option flags.
        /// </summary>
        static string OfficeHoursProp = "OFFICEHOURSPROPERTIES";
        /// <summary>
        /// Milliseconds used for both semaphore waits on the timer path, for the writer-lock
        /// timeout in timeElapsed, and for the pause before AddNotification retries.
        /// </summary>
        static int SemTimeOutNotif = 2000;
        /// <summary>
        /// Milliseconds an event thread waits for _messQueueSem before sleeping and trying again.
        /// </summary>
        static int TimeOutForNotif = 6000;
        /// <summary>
        /// Timer period in milliseconds. Boundaries are looked up with the tick's SignalTime, so a
        /// boundary is handled only if some tick matches it under _timeComparer.
        /// </summary>
        static int TimerInterval = 8000;
        /// <summary>
        /// Budget measured from the tick's SignalTime. Once it is exceeded,
        /// HandlePhoneSystemUpdates stops draining the queue and leaves the rest for the next tick.
        /// </summary>
        static int TimeForPhEventsHandl = 4;//on seconds
        /// <summary>
        /// Milliseconds timeElapsed waits for the reader lock before it logs and skips the boundary
        /// pass for that tick.
        /// </summary>
        static int TimeOutForTimerUpdate = 120000;

        /// <summary>
        /// Every known extension, keyed by DN under IEqDNComparer's equality. An entry is removed
        /// and re-added when a fresher Extension object arrives, so that both the key and SysExt
        /// refer to the latest instance.
        /// </summary>
        private Dictionary<DN, LocalExtension> _extDict;
        /// <summary>
        /// Tenant office-hour ranges grouped by weekday, with end times already moved forward one
        /// minute by GetHoursRangeLocal. Extensions that use global hours hold this same dictionary
        /// instance as their OffHourRange.
        /// </summary>
        private Dictionary<DayOfWeek, List<HourRangeLocal>> _globalOfficeHours;

        /// <summary>
        /// Boundary index: weekday, then a range start or end time keyed with _timeComparer, then
        /// each LocalExtension with a range beginning or ending there. AddLocalExtToGlobalDict
        /// fills it, RemoveHours empties it and drops empty lists and days, and timeElapsed looks
        /// up the tick time here.
        /// </summary>
        private Dictionary<DayOfWeek, Dictionary<DateTime, List<LocalExtension>>> _allHoursDict;

        /// <summary>
        /// The key is a hash code, and it holds the profile an extension had before being switched
        /// to Away, so the return from Away can restore the matching pair (Available/Out of office
        /// or Custom 1/Custom 2). HandleAwayTime, HandleExtTimerUpdate, HandleInOffTime and
        /// HandleOutOffTime all key this by SysExt hash.
        /// </summary>
        private Dictionary<int, string> _prevCurProfile;
        /// <summary>
        /// Last boundary time processed, or DateTime.MaxValue when none is recorded. TimeHandled
        /// reads and writes it under _handledExtSemaphore so that two ticks matching the same time
        /// do not both run the boundary pass.
        /// </summary>
        private DateTime _timeHandled;

        /// <summary>
        /// Per-DN count of notifications still waiting in _notifQueue. AddNotification increments
        /// it and HandlePhoneSystemUpdates decrements it, so only the newest queued event for a DN
        /// is applied.
        /// </summary>
        private Dictionary<DN, int> _updatedDns;
        private DateTimeComparer _timeComparer;
        /// <summary>
        /// Binary semaphore that guards _notifQueue and _updatedDns between the event threads and
        /// the timer callback.
        /// </summary>
        private Semaphore _messQueueSem;
        /// <summary>
        /// Binary semaphore that guards _timeHandled.
        /// </summary>
        private Semaphore _handledExtSemaphore;
        /// <summary>
        /// The writer side is held while queued notifications change the dictionaries; the reader
        /// side is held while the boundary pass walks _allHoursDict.
        /// </summary>
        private ReaderWriterLock _rwl;
        private Queue<NotifObj> _notifQueue;
        /// <summary>
        /// Monitor object. Start holds it while subscribing and loading, and AddNotification holds
        /// it while enqueueing, so events raised on other threads during the initial load wait
        /// until loading ends.
        /// </summary>
        private object _stopEvents;
        private System.Timers.Timer _timer;

        public ExtensionScheduler()
        {
            // IEqDNComparer decides when two DN objects count as the same key, which lets a newly
            // delivered Extension object find its existing entry.
            _extDict = new Dictionary<DN, LocalExtension>(new IEqDNComparer());
            _allHoursDict = new Dictionary<DayOfWeek, Dictionary<DateTime, List<LocalExtension>>>();
            _updatedDns = new Dictionary<DN, int>();
            _prevCurProfile = new Dictionary<int, string>();
            _timeComparer = new DateTimeComparer();

            _stopEvents = new object();
            _timer = new System.Timers.Timer();
            _messQueueSem = new Semaphore(1, 1);
            _handledExtSemaphore = new Semaphore(1, 1);
            _rwl = new ReaderWriterLock();

            _notifQueue = new Queue<NotifObj>();
            // MaxValue means no boundary time is recorded; TimeHandled and timeElapsed treat it as
            // the empty state.
            _timeHandled = DateTime.MaxValue;
        }

        /// <summary>
        /// Loads the first tenant's extensions, indexes their schedules, applies their current
        /// state and then starts the repeating timer. Handlers are attached before the load but
        /// inside the _stopEvents lock, so changes raised during loading are queued, not lost. An
        /// exception is logged; if it happens before the timer is configured, the timer stays
        /// disabled.
        /// </summary>
        public void Start()
        {
            try
            {
                PhoneSystem phoneSys = PhoneSystem.Root;
                // Only the first tenant returned is used, here and in
                // CheckAndUpdateGlobalOffHours.
                Tenant tenant = PhoneSystem.Root.GetTenants()[0];

                Extension[] extArr = tenant.GetExtensions();
                // One timestamp serves the whole initial pass, so every extension is judged
                // against the same moment.
                DateTime current = DateTime.Now;
                lock (_stopEvents)
                {
                    phoneSys.Updated += new NotificationEventHandler(ps_Updated);
                    phoneSys.Inserted += new NotificationEventHandler(ps_Inserted);
                    phoneSys.Deleted += new NotificationEventHandler(ps_Deleted);

                    // Built before the loop because AddExtensionItem reads _globalOfficeHours for
                    // extensions that use global hours.
                    _globalOfficeHours = GetHoursRangeLocal(tenant.OfficeHoursRanges);

                    foreach (Extension ext in extArr)
                    {
                        AddExtensionItem(ext, current);
                    }
                }

                _timer.Elapsed += new ElapsedEventHandler(timeElapsed);
                // AutoReset makes ticks repeat until Stop disables the timer. Elapsed runs on pool
                // threads, so a slow tick can overlap the next one; the locks in timeElapsed
                // separate them.
                _timer.Interval = TimerInterval;
                _timer.AutoReset = true;
                _timer.Enabled = true;
            }
            catch (Exception e)
            {
                Log.E(string.Format("{0} : {1} \r\n {2}", "The following error appeared while starting extension sheduler", e.Message, e.StackTrace), new object[] { });
            }
        }

        /// <summary>
        /// Builds the LocalExtension for ext, registers its ranges in _allHoursDict, stores it in
        /// _extDict and at once applies the state required at currentTime. Without the options
        /// property, a default LocalExtension is used and its flags decide whether global hours are
        /// indexed.
        /// </summary>
        private void AddExtensionItem(Extension ext, DateTime currentTime)
        {
            LocalExtension localExt;

            DNProperty offHourProp = ext.GetPropertyByName(OfficeHoursProp);
            if (offHourProp != null)
            {
                localExt = new LocalExtension(offHourProp.Value);

                // The CustomHours profile carries the extension's own schedules: forwarding rule 0
                // holds office ranges and rule 1 holds away ranges. Both are read only when the
                // profile has at least two rules.
                FwdProfile customProf = GetProfileByName("CustomHours", ext);
                if (customProf != null && customProf.ForwardingRules.Length > 1)
                {
                    if (customProf.ForwardingRules[0].HoursRanges.Length > 0)
                    {
                        // When global hours are in use, this value is replaced by
                        // _globalOfficeHours further down, and only the global ranges are indexed.
                        localExt.OffHourRange = GetHoursRangeLocal(customProf.ForwardingRules[0].HoursRanges);
                        if (!localExt.UseGlobalOffHours)
                        {
                            AddLocalExtToGlobalDict(localExt.OffHourRange, localExt);
                        }
                    }

                    if (customProf.ForwardingRules[1].HoursRanges.Length > 0)
                    {
                        // Away ranges are stored here but indexed only when the set-to-away option
                        // is on.
                        localExt.AwayOffHours = GetHoursRangeLocal(customProf.ForwardingRules[1].HoursRanges);
                        if (localExt.SetStatToAway)
                        {
                            AddLocalExtToGlobalDict(localExt.AwayOffHours, localExt);
                        }
                    }
                }
            }
            else
            {
                localExt = new LocalExtension();
            }

            if (localExt.UseGlobalOffHours)
            {
                // The global dictionary instance is shared, not copied, which is why
                // CheckAndUpdateGlobalOffHours reassigns OffHourRange when the tenant ranges
                // change.
                localExt.OffHourRange = _globalOfficeHours;
                AddLocalExtToGlobalDict(_globalOfficeHours, localExt);
            }

            localExt.SysExt = ext;

            // The cached name lets CheckProfileChanges detect a later profile switch. With no
            // profile the cache is cleared, so any later named profile counts as a change.
            if (ext.CurrentProfile != null)
            {
                localExt.CurrentProfileName = ext.CurrentProfile.Name;
            }
            else
            {
                localExt.CurrentProfileName = string.Empty;
            }

            // Indexer assignment overwrites an existing entry for the same DN.
            _extDict[ext] = localExt;
            // checkQStatExtCalls is true, so outside the ranges the queue status and external
            // calls are also aligned with the current profile.
            CheckExtStatus(localExt, currentTime, true);
            localExt.CheckAndUpdateDeflect(ext, currentTime);
        }

        /// <summary>
        /// Applies the state required at any moment, not only at a boundary, saves the extension if
        /// anything changed, and returns whether it saved. An away range wins over an office range:
        /// inside an away range HandleAwayTime runs, inside an office range HandleInOffTime runs,
        /// and otherwise HandleOutOffTime may run and queue and call settings are realigned.
        /// Exceptions are logged.
        /// </summary>
        private bool CheckExtStatus(LocalExtension localExt, DateTime currentTime, bool checkQStatExtCalls)
        {
            bool isInOffHour = false;
            bool saveExt = false;

            try
            {
                // Office ranges are tested only when one of these three options is on; otherwise
                // isInOffHour stays false.
                if (localExt.SwitchStatToOutOff ||
                    localExt.AutoLogOutQueue ||
                    localExt.AutoDisableOutCalls)
                {
                    Dictionary<DayOfWeek, List<HourRangeLocal>> hrRangePerDayDict;
                    if (localExt.UseGlobalOffHours)
                    {
                        hrRangePerDayDict = _globalOfficeHours; //may be null                                               
                    }
                    else
                    {
                        hrRangePerDayDict = localExt.OffHourRange; //may be null                        
                    }

                    // A weekday missing from the dictionary means that day has no ranges, which
                    // counts as outside them.
                    if (hrRangePerDayDict != null && hrRangePerDayDict.ContainsKey(currentTime.DayOfWeek))
                    {
                        // Example: Monday 09:00–17:00 is stored with end 17:01. At Monday 17:00
                        // ISInOffice returns true; at 17:01 it returns false.
                        isInOffHour =
                            ISInOffice(hrRangePerDayDict[currentTime.DayOfWeek], currentTime);
                    }
                }

                bool isAwayTime = false;
                bool avOutSubstToProfileUpdated = true;
                // The away window is tested only when the away option is on and ranges exist for
                // today; the result decides the branch below before the office ranges are
                // considered.
                if (localExt.SetStatToAway && localExt.AwayOffHours != null && localExt.AwayOffHours.ContainsKey(currentTime.DayOfWeek))
                {
                    isAwayTime = ISInOffice(localExt.AwayOffHours[currentTime.DayOfWeek], currentTime);
                }

                if (isAwayTime)
                {
                    HandleAwayTime(localExt, ref saveExt);
                    // Cleared so that the final queue and call step does not override what
                    // HandleAwayTime set.
                    avOutSubstToProfileUpdated = false;
                }
                else if (isInOffHour)
                {
                    HandleInOffTime(localExt, ref saveExt);
                }
                else
                {
                    // Outside all ranges, the profile moves to the out-of-hours pair member when
                    // that option is on, or when away handling is on and the extension is still in
                    // Away after its away range ended.
                    if (localExt.SwitchStatToOutOff ||
                       (localExt.SetStatToAway && localExt.SysExt.CurrentProfile.Name.Equals("Away")))
                    {
                        HandleOutOffTime(localExt, ref saveExt);
                    }

                    // saveExt is passed as false, so CheckUpQueueStatExtCalls only changes the
                    // object and reports it; the single Save happens at the end of this method.
                    if (checkQStatExtCalls &&
                        CheckUpQueueStatExtCalls(localExt, false) && !saveExt)
                    {
                        saveExt = true;
                    }
                }

                // Runs only when nothing has changed yet, the extension is not in an away range,
                // and profile switching is off. Queue status and external calls are then set from
                // isInOffHour alone.
                if (!saveExt)
                {
                    if (avOutSubstToProfileUpdated && !localExt.SwitchStatToOutOff)
                    {
                        if (localExt.AutoLogOutQueue || localExt.AutoDisableOutCalls)
                        {
                            // Inside the ranges maps to Normal with external calls allowed;
                            // outside maps to LoggedOut with them disallowed.
                            QueueStatusType newQueueStat = isInOffHour ? QueueStatusType.Normal : QueueStatusType.LoggedOut;
                            Log.I("Changing queue status for extension: {0} from: {1} to: {2}", new object[]
                             {
                                localExt.SysExt.Number,
                                localExt.SysExt.QueueStatus,
                                newQueueStat,
                                
                             });
                            CheckUpAutoOpt(localExt, newQueueStat, isInOffHour, ref saveExt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.E(string.Format(
                    "An error appeared while updating the status for extension: {0}",
                    localExt.SysExt != null ? localExt.SysExt.Number : (string.Empty)
                    ), new object[] { });

                Log.E(string.Format(
                    "Error: {0} \r\n Stack Trace: {1}",
                    e.Message, e.StackTrace
                    )
                    , new object[] { });
            }

            // Save sits outside the try, so changes made before an exception are still saved.
            if (saveExt)
            {
                localExt.SysExt.Save();
            }

            return saveExt;
        }

        /// <summary>
        /// Puts the extension into Away for an active away range. From no profile, Available or
        /// Custom 1, it records the current name in _prevCurProfile, switches to Away, logs out of
        /// queues and disallows external calls where those options are on, and sets saveExt. An
        /// extension already in Away only has its options reapplied; any other profile is left
        /// alone.
        /// </summary>
        private void HandleAwayTime(LocalExtension localExt, ref bool saveExt)
        {
            if (localExt.SysExt.CurrentProfile == null || NameInCollection(localExt.SysExt.CurrentProfile.Name, new string[] { "Available", "Custom 1" }))
            {
                if (localExt.SysExt.CurrentProfile != null)
                {
                    // With no current profile nothing is recorded, so leaving Away later uses
                    // whatever default the caller applies for a missing record.
                    _prevCurProfile[localExt.SysExt.GetHashCode()] = localExt.SysExt.CurrentProfile.Name;
                }

                localExt.SysExt.CurrentProfile = GetProfileByName("Away", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt);
                saveExt = true;
            }
            else if (localExt.SysExt.CurrentProfile.Name.Equals("Away"))
            {
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt);
            }
        }

        /// <summary>
        /// Moves the extension to the in-hours member of its profile pair. No profile, Out of
        /// office, or Away entered from Available (or with no record) becomes Available. Custom 2,
        /// or Away entered from Custom 1, becomes Custom 1. Then the queue is set to Normal and
        /// external calls are allowed where those options are on. Available or Custom 1 only get
        /// their options reapplied.
        /// </summary>
        private void HandleInOffTime(LocalExtension localExt, ref bool saveExt)
        {
            int extLocalObjHash = localExt.SysExt.GetHashCode();
            if (localExt.SysExt.CurrentProfile == null
                || localExt.SysExt.CurrentProfile.Name.Equals("Out of office")
                || (localExt.SysExt.CurrentProfile.Name.Equals("Away") && (!_prevCurProfile.ContainsKey(extLocalObjHash) || _prevCurProfile[extLocalObjHash].Equals("Available"))))
            {
                // The Away record is removed once the extension leaves Away, so a later Away
                // starts fresh.
                if (localExt.SysExt.CurrentProfile != null && _prevCurProfile.ContainsKey(extLocalObjHash))
                {
                    _prevCurProfile.Remove(extLocalObjHash);
                }

                localExt.SysExt.CurrentProfile = GetProfileByName("Available", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.Normal, true, ref saveExt);
                saveExt = true;
            }
            else if (localExt.SysExt.CurrentProfile == null
                    || localExt.SysExt.CurrentProfile.Name.Equals("Custom 2")
                    || (localExt.SysExt.CurrentProfile.Name.Equals("Away") && _prevCurProfile.ContainsKey(extLocalObjHash) && _prevCurProfile[extLocalObjHash].Equals("Custom 1")))
            {
                if (localExt.SysExt.CurrentProfile != null && _prevCurProfile.ContainsKey(extLocalObjHash))
                {
                    _prevCurProfile.Remove(extLocalObjHash);
                }
                localExt.SysExt.CurrentProfile = GetProfileByName("Custom 1", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.Normal, true, ref saveExt);
                saveExt = true;
            }
            else if (NameInCollection(localExt.SysExt.CurrentProfile.Name, new string[] { "Available", "Custom 1" }))
            {
                CheckUpAutoOpt(localExt, QueueStatusType.Normal, true, ref saveExt);
            }
        }

        /// <summary>
        /// Mirror of HandleInOffTime for outside the ranges. No profile, Available, or Away entered
        /// from Available (or with no record) becomes Out of office. Custom 1, or Away entered from
        /// Custom 1, becomes Custom 2. Both log out of queues and disallow external calls where
        /// enabled. An extension already in Out of office or Custom 2 only gets the options
        /// reapplied.
        /// </summary>
        private void HandleOutOffTime(LocalExtension localExt, ref bool saveExt)
        {
            int extLocalObjHash = localExt.SysExt.GetHashCode();
            if (localExt.SysExt.CurrentProfile == null
                    || localExt.SysExt.CurrentProfile.Name.Equals("Available")
                    || (localExt.SysExt.CurrentProfile.Name.Equals("Away") && (!_prevCurProfile.ContainsKey(extLocalObjHash) || _prevCurProfile[extLocalObjHash].Equals("Available"))))
            {
                if (localExt.SysExt.CurrentProfile != null && _prevCurProfile.ContainsKey(extLocalObjHash))
                {
                    _prevCurProfile.Remove(extLocalObjHash);
                }

                localExt.SysExt.CurrentProfile = GetProfileByName("Out of office", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt);
                saveExt = true;
            }
            else if (localExt.SysExt.CurrentProfile == null
                    || localExt.SysExt.CurrentProfile.Name.Equals("Custom 1")
                    || (localExt.SysExt.CurrentProfile.Name.Equals("Away") && _prevCurProfile.ContainsKey(extLocalObjHash) && _prevCurProfile[extLocalObjHash].Equals("Custom 1")))
            {
                if (localExt.SysExt.CurrentProfile != null && _prevCurProfile.ContainsKey(extLocalObjHash))
                {
                    _prevCurProfile.Remove(extLocalObjHash);
                }

                localExt.SysExt.CurrentProfile = GetProfileByName("Custom 2", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt);
                saveExt = true;
            }
            else if (NameInCollection(localExt.SysExt.CurrentProfile.Name, new string[] { "Out of office", "Custom 2" }))
            {
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt);
            }
        }

        /// <summary>
        /// Applies the two optional side effects of a profile change and sets saveExt when it
        /// changes something. Internal is the inverse of "external calls allowed": with
        /// allowExtCalls true and Internal true, !Internal is false and differs, so Internal
        /// becomes false. Each part acts only when its option is on and the value differs, so
        /// repeated calls change nothing.
        /// </summary>
        private void CheckUpAutoOpt(LocalExtension localExt, QueueStatusType newQueuStat, bool allowExtCalls, ref bool saveExt)
        {
            if (localExt.AutoLogOutQueue && localExt.SysExt.QueueStatus != newQueuStat)
            {
                Log.I("Changing queue status for extension: {0} from: {1} to: {2}", new object[]
                    {
                        localExt.SysExt.Number,
                        localExt.SysExt.QueueStatus,
                        newQueuStat,
                    });

                localExt.SysExt.QueueStatus = newQueuStat;
                saveExt = true;
            }

            if (localExt.AutoDisableOutCalls && allowExtCalls != !localExt.SysExt.Internal)
            {
                Log.I("Changing Allow external calls for extension: {0} from: {1} to: {2}", new object[]
                    {
                        localExt.SysExt.Number,
                        !localExt.SysExt.Internal,
                        allowExtCalls,                       
                    });

                localExt.SysExt.Internal = !allowExtCalls;
                saveExt = true;
            }
        }

        /// <summary>
        /// Aligns queue status and external calls with the current profile, not the schedule. A
        /// logged-out extension in Available or Custom 1 becomes Normal, and a Normal one in Out of
        /// office, Away or Custom 2 is logged out. Internal is cleared in Available or Custom 1 and
        /// set in Out of office or Custom 2; Away leaves calls unchanged. Returns whether anything
        /// changed; exceptions are logged and give false.
        /// </summary>
        private bool CheckUpQueueStatExtCalls(LocalExtension localExt, bool saveExt)
        {
            try
            {
                bool found = false;
                if (localExt.AutoLogOutQueue)
                {
                    if ((localExt.SysExt.QueueStatus == QueueStatusType.LoggedOut && NameInCollection(localExt.SysExt.CurrentProfile.Name, new string[] { "Available", "Custom 1" }))
                     || (localExt.SysExt.QueueStatus == QueueStatusType.Normal && NameInCollection(localExt.SysExt.CurrentProfile.Name, new string[] { "Out of office", "Away", "Custom 2" })))
                    {
                        // Flipping the current value is enough, because the condition above
                        // already fixed which of the two states it is.
                        QueueStatusType newExtStatus = localExt.SysExt.QueueStatus == QueueStatusType.LoggedOut ? QueueStatusType.Normal : QueueStatusType.LoggedOut;
                        Log.I("Changing queue status for extension after profile has been changed: {0} from: {1} to: {2}", new object[]
                            {
                                localExt.SysExt.Number,
                                localExt.SysExt.QueueStatus,
                                newExtStatus,
                            });
  
                        localExt.SysExt.QueueStatus = newExtStatus;
                        found = true;
                    }
                }

                if (localExt.AutoDisableOutCalls)
                {
                    if (localExt.SysExt.Internal && NameInCollection(localExt.SysExt.CurrentProfile.Name, new string[] { "Available", "Custom 1" })
                        || !localExt.SysExt.Internal && NameInCollection(localExt.SysExt.CurrentProfile.Name, new string[] { "Out of office", "Custom 2" }))
                    {
                        localExt.SysExt.Internal = !localExt.SysExt.Internal;
                        found = true;
                    }
                }

                if (found)
                {
                    // Saving here is the caller's choice; CheckExtStatus passes false and saves
                    // once itself.
                    if (saveExt)
                    {
                        localExt.SysExt.Save();
                    }

                    return true;
                }

            }
            catch (Exception e)
            {
                Log.E(string.Format(
                    "An error appeared while updating the queue status for extension: {0}",
                    localExt.SysExt != null ? localExt.SysExt.Number : (string.Empty)
                    ), new object[] { });

                Log.E(string.Format(
                    "Error: {0} \r\n Stack Trace: {1}",
                    e.Message, e.StackTrace
                    )
                    , new object[] { });
            }

            return false;
        }

        /// <summary>
        /// Returns true when currentTime's hour and minute fall in any range, with the start
        /// inclusive and the end exclusive; seconds and date are ignored. Because
        /// GetHoursRangeLocal stores the end plus one minute, a configured 09:00–17:00 range covers
        /// 09:00 through 17:00. An empty list gives false.
        /// </summary>
        public static bool ISInOffice(List<HourRangeLocal> hrRangeLst, DateTime currentTime)
        {
            foreach (HourRangeLocal hourRange in hrRangeLst)
            {
                if (hourRange.StratTime.Hour < currentTime.Hour ||
                ((hourRange.StratTime.Hour == currentTime.Hour) &&
                    hourRange.StratTime.Minute <= currentTime.Minute))
                {
                    if (hourRange.EndTime.Hour > currentTime.Hour ||
                    ((hourRange.EndTime.Hour == currentTime.Hour) &&
                    hourRange.EndTime.Minute > currentTime.Minute))
                    {
                        return true;
                    }
                }

            }

            return false;
        }

        #region Dictionary maintenance

        /// <summary>
        /// Indexes every start and end time of the given ranges under their weekday, creating that
        /// day's dictionary with _timeComparer on first use. One extension can be added from
        /// several dictionaries (office and away) and appears once per boundary.
        /// </summary>
        private void AddLocalExtToGlobalDict(Dictionary<DayOfWeek, List<HourRangeLocal>> hrRangePerDayDict, LocalExtension localExt)
        {
            foreach (KeyValuePair<DayOfWeek, List<HourRangeLocal>> kvp in hrRangePerDayDict)
            {
                if (!_allHoursDict.ContainsKey(kvp.Key))
                {
                    _allHoursDict[kvp.Key] = new Dictionary<DateTime, List<LocalExtension>>(_timeComparer);
                }

                PopulateDateToExtDict(_allHoursDict[kvp.Key], localExt, kvp.Value);
               
            }
                                
        }

        /// <summary>
        /// Adds localExt under both the start and the stored end of each range; the end key already
        /// includes the one-minute shift. Adjacent ranges such as 09:00–11:59 (stored end 12:00)
        /// and 12:00–13:00 put the extension twice under 12:00, which RemoveLocalExtFromDict deals
        /// with.
        /// </summary>
        private void PopulateDateToExtDict(Dictionary<DateTime, List<LocalExtension>> timeToExtDict, LocalExtension localExt, List<HourRangeLocal> hrRangeLst)
        {
            foreach (HourRangeLocal hr in hrRangeLst)
            {
                if (!timeToExtDict.ContainsKey(hr.StratTime))
                {
                    timeToExtDict[hr.StratTime] = new List<LocalExtension>();
                }

                timeToExtDict[hr.StratTime].Add(localExt);
                if (!timeToExtDict.ContainsKey(hr.EndTime))
                {
                    timeToExtDict[hr.EndTime] = new List<LocalExtension>();
                }

                timeToExtDict[hr.EndTime].Add(localExt);

            }
            
        }

        #endregion

        #region Time elapsed
        /// <summary>
        /// Tick handler with two phases. First, if notifications are queued, it applies them under
        /// the writer lock; if the lock is not obtained in time, writeLockOverflow makes this
        /// tick's boundary handling call Refresh on each extension. Second, if the tick time is a
        /// boundary for today in _allHoursDict, it runs HandleExtTimerUpdate for each listed
        /// extension under the reader lock, once per boundary time through TimeHandled.
        /// </summary>
        private void timeElapsed(object sender, ElapsedEventArgs args)
        {
            // SignalTime, not DateTime.Now, is the reference both for boundary matching and for
            // the notification time budget.
            DateTime current = args.SignalTime;
            
            bool writeLockOverflow = false;
            // Count is read without the semaphore; a notification that arrives just after this
            // check is picked up on a later tick.
            if (_notifQueue.Count > 0)
            {
                try
                {
                    // ReaderWriterLock reports a timeout by throwing ApplicationException, which
                    // is caught below.
                    _rwl.AcquireWriterLock(SemTimeOutNotif);
                    try
                    {
                        HandlePhoneSystemUpdates(current);
                    }
                    finally
                    {
                        _rwl.ReleaseWriterLock();
                    }
                }
                catch (ApplicationException)
                {
                    // Later in this tick, each extension is refreshed before it is handled,
                    // because queued notifications may still hold newer values.
                    writeLockOverflow = true;
                    Log.I("The write lock couldn't be acquired for current time: {0}", new object[] { current });
                }
                catch (Exception e)
                {
                    Log.E(string.Format(
                         "The following error appeared while handling the updates. Error: {0} \r\n {1}",
                          e.Message, e.StackTrace
                         )
                         , new object[] { });
                }

            }

            try
            {
                // Both lookups go through _timeComparer's equality for the time key.
                if (_allHoursDict.ContainsKey(current.DayOfWeek) && _allHoursDict[current.DayOfWeek].ContainsKey(current))
                {
                    List<LocalExtension> lstOfLocalExt;
                    try
                    {
                        // if handling phone system updates fails for writelock  we handle timeElapsed with the partialy updated phone system values
                        _rwl.AcquireReaderLock(TimeOutForTimerUpdate);
                        try
                        {
                            // Returns true when an earlier tick already processed this boundary
                            // time; otherwise it records the time, so overlapping or later ticks
                            // that match the same key skip it.
                            if (TimeHandled(current, false))
                            {
                                return;
                            }

                            // Each extension gets its own try, so one failure does not stop the
                            // rest of the list.
                            lstOfLocalExt = _allHoursDict[current.DayOfWeek][current];
                            foreach (LocalExtension localExt in lstOfLocalExt)
                            {
                                try
                                {
                                    HandleExtTimerUpdate(localExt, current, writeLockOverflow);
                                }
                                catch (Exception e)
                                {
                                    Log.E(string.Format(
                                        "The following error appeared while handling status changed for extension:{0}, {1} \r\n {2}",
                                         localExt.SysExt != null ? localExt.SysExt.Number : (string.Empty),
                                         e.Message, e.StackTrace
                                        )
                                        , new object[] { });
                                }
                            }
                        }
                        finally
                        {
                            _rwl.ReleaseReaderLock();
                        }
                    }
                    catch (ApplicationException)
                    {
                        Log.I("The reader lock couldn't be acquired for current time: {0}", new object[] { current });
                    }
                }

                // Once the tick time no longer matches the recorded boundary, the record is
                // cleared back to MaxValue, so a later match of that time is not blocked.
                if (_timeHandled != DateTime.MaxValue && !_timeComparer.Equals(_timeHandled, current))
                {
                    TimeHandled(current, true);
                }
            }
            catch (Exception e)
            {
                Log.E(string.Format(
                    "The following error appeared while handling status changed for extensions, {0} \r\n {1}",
                    e.Message, e.StackTrace), new object[] { });
            }

        }

        /// <summary>
        /// With setTime true, it clears the record and returns false. With setTime false, it
        /// returns true if the record equals curentTime; otherwise it stores curentTime and returns
        /// false. If the semaphore is not obtained within the timeout, it returns false without
        /// touching the record, and the caller proceeds as if the time were new.
        /// </summary>
        private bool TimeHandled(DateTime curentTime, bool setTime)
        {
            if (_handledExtSemaphore.WaitOne(SemTimeOutNotif, false))
            {
                try
                {
                    if (setTime)
                    {
                        _timeHandled = DateTime.MaxValue;
                    }
                    else
                    {
                        if (_timeComparer.Equals(_timeHandled, curentTime))
                        {
                            return true;
                        }

                        _timeHandled = curentTime;
                    }

                }
                finally
                {
                    _handledExtSemaphore.Release();
                }
            }
            return false;
        }

        /// <summary>
        /// Handles one extension at a boundary produced by its ranges. Office ranges come first: at
        /// a start minute the out-of-hours pair member switches to its in-hours partner, and at an
        /// end minute the reverse. Away ranges are checked only when no office switch was chosen.
        /// If nothing was saved and an office boundary occurred with profile switching off, only
        /// queue and call options follow it. Changes are saved once.
        /// </summary>
        private void HandleExtTimerUpdate(LocalExtension localExt, DateTime currentTime, bool refreshExt)
        {
            bool inOfficeHour, saveExt;
            bool isStartTime = false;
            FwdProfile profileToSet = null;

            saveExt = false;
            Log.X("Handle extension time: {0} \\r\\n for extension: {1} \\r\\n with \r\n" +
                    "                    SwitchStatToOutOff = {2}, AutoLogOutQueue = {3}, SetStatToAway = {4}",
                                    new object[] {
                                                currentTime.ToString("HHmm"),
                                                localExt.SysExt.Number,
                                                localExt.SwitchStatToOutOff,
                                                localExt.AutoLogOutQueue,
                                                localExt.SetStatToAway
                                    });

            // Set when the writer lock timed out and notifications may still be queued; Refresh
            // reloads the extension so decisions use current values. A failed refresh is logged,
            // and handling continues with the old values.
            if (refreshExt)
            {
                try
                {
                    Log.I(string.Format("Refresh extension: {0} before updating its properties on HandleExtTimerUpdate", localExt.SysExt.Number), new object[] { });
                    localExt.SysExt.Refresh();
                }
                catch (Exception e)
                {
                    Log.E("An error occurred while refreshing extension", new object[] { });
                    Log.E(e.Message, new object[] { });
                }

            }

            // IsStartTime returns true at a start minute, false at an end minute, and true when no
            // range of the day begins or ends now; isStartTime is set only in the first two cases.
            // Example: Monday 09:00–17:00 (stored end 17:01) at 17:01 gives false with isStartTime
            // true, meaning office hours end.
            inOfficeHour = true;
            if (localExt.UseGlobalOffHours)
            {
                inOfficeHour =
                    IsStartTime(currentTime, _globalOfficeHours, ref isStartTime);
            }
            else if (localExt.OffHourRange != null)
            {
                inOfficeHour =
                    IsStartTime(currentTime, localExt.OffHourRange, ref isStartTime);
            }

            if (localExt.SwitchStatToOutOff)
            {
                if (isStartTime)
                {
                    // Entering office hours: no profile or Out of office becomes Available, and
                    // Custom 2 becomes Custom 1. Anything else, including Away, stays as it is and
                    // is logged below.
                    if (inOfficeHour)
                    {
                        if (localExt.SysExt.CurrentProfile == null ||
                            localExt.SysExt.CurrentProfile.Name.Equals("Out of office")
                            )
                        {
                            profileToSet = GetProfileByName("Available", localExt.SysExt);
                        }
                        else if (localExt.SysExt.CurrentProfile.Name.Equals("Custom 2"))
                        {
                            profileToSet = GetProfileByName("Custom 1", localExt.SysExt);
                        }
                    }
                    else
                    {
                        // Leaving office hours: no profile or Available becomes Out of office, and
                        // Custom 1 becomes Custom 2.
                        if (localExt.SysExt.CurrentProfile == null
                            || localExt.SysExt.CurrentProfile.Name.Equals("Available")
                            )
                        {
                            profileToSet = GetProfileByName("Out of office", localExt.SysExt);
                        }
                        else if (localExt.SysExt.CurrentProfile.Name.Equals("Custom 1"))
                        {
                            profileToSet = GetProfileByName("Custom 2", localExt.SysExt);
                        }
                    }


                    if (profileToSet != null && localExt.SwitchStatToOutOff)
                    {
                        Log.I("Changing status for extension: {0} from: {1} to: {2}", new object[]
                        {
                                                                localExt.SysExt.Number,
                                                                localExt.SysExt.CurrentProfile != null ?
                                                                    localExt.SysExt.CurrentProfile.Name : ""
                                                                ,
                                                                profileToSet.Name,
                        });

                        localExt.SysExt.CurrentProfile = profileToSet;
                        saveExt = true;

                        // Queue and external calls follow the boundary's direction: Normal and
                        // allowed on entry, LoggedOut and disallowed on exit.
                        QueueStatusType extQueueStatus = inOfficeHour ? QueueStatusType.Normal : QueueStatusType.LoggedOut;
                        CheckUpAutoOpt(localExt, extQueueStatus, inOfficeHour, ref saveExt);
                    }
                    else if (profileToSet == null && localExt.SwitchStatToOutOff)
                    {
                        Log.I("Profile was not updated for the corresponding office hours because the current profile status was not as expected", new object[] { });
                        Log.I("Current status: {0} while trying to switch to: {1}", new object[]
                        {
                                                            localExt.SysExt.CurrentProfile != null ?
                                                                localExt.SysExt.CurrentProfile.Name : ""                                                                
                                                            ,
                                                            inOfficeHour? "Out of Office/Custom2" : "Available/Custom1"
                        });

                    }


                    // Deflect handling runs at each office boundary when its option is on, whether
                    // or not the profile changed.
                    if (localExt.UseDeflectForCurrProf)
                    {
                        localExt.UpdateDeflectStatus(inOfficeHour);
                    }

                }
                else
                {
                    Log.X("The current time is not an office hours time", new object[] { });
                }

            }

            // Skipped when the office boundary already chose a profile, so one tick never applies
            // both an office switch and an away switch to the same extension.
            if (localExt.SetStatToAway && localExt.AwayOffHours != null && profileToSet == null)
            {
                bool isAwayHr = true;
                bool isStartAwayTime = false;
                if (localExt.AwayOffHours != null)
                {
                    isAwayHr =
                        IsStartTime(currentTime, localExt.AwayOffHours, ref isStartAwayTime);
                }

                if (isStartAwayTime)
                {
                    // Previous-profile records are keyed by the Extension object's hash code, as
                    // in the other handlers.
                    int extLocalObjHash = localExt.SysExt.GetHashCode();
                    if (isAwayHr)
                    {
                        //switch to away
                        if (localExt.SysExt.CurrentProfile != null)
                        {
                            // Recorded before the profile is tested, so the name is stored even
                            // when the switch below does not happen.
                            _prevCurProfile[extLocalObjHash] = localExt.SysExt.CurrentProfile.Name;
                        }

                        if (localExt.SysExt.CurrentProfile == null || localExt.SysExt.CurrentProfile.Name.Equals("Available")
                                || localExt.SysExt.CurrentProfile.Name.Equals("Custom 1"))
                        {
                            profileToSet = GetProfileByName("Away", localExt.SysExt);
                        }
                    }
                    else
                    {
                        //switch from away to what you have to be
                        if (localExt.SysExt.CurrentProfile == null || localExt.SysExt.CurrentProfile.Name.Equals("Away"))
                        {
                            string avProfName, outOfProfName;
                            // Leaving Away: the pair to return to comes from the recorded name.
                            // Custom 1 or Custom 2 selects the Custom pair, and any other name
                            // selects Available/Out of office. With no record, the Custom pair is
                            // used. The record is removed so it applies only once.
                            if (_prevCurProfile.ContainsKey(extLocalObjHash))
                            {
                                string prevProfileName = _prevCurProfile[extLocalObjHash];
                                if (prevProfileName.Equals("Custom 1") || prevProfileName.Equals("Custom 2"))
                                {
                                    avProfName = "Custom 1";
                                    outOfProfName = "Custom 2";
                                }
                                else
                                {
                                    avProfName = "Available";
                                    outOfProfName = "Out of office";
                                }

                                _prevCurProfile.Remove(extLocalObjHash);
                            }
                            else
                            {
                                avProfName = "Custom 1";
                                outOfProfName = "Custom 2";
                            }

                            // Which member of the pair is chosen depends on whether the end of the
                            // away range falls inside today's office ranges.
                            profileToSet = GetProfileAfterAway(localExt, currentTime, avProfName, outOfProfName);
                        }

                    }

                    if (profileToSet != null)
                    {
                        Log.I("Changing status for extension: {0} from: {1} to: {2}", new object[]
                        {
                            localExt.SysExt.Number,
                            localExt.SysExt.CurrentProfile != null ?
                                localExt.SysExt.CurrentProfile.Name : ""
                            ,
                            profileToSet.Name,
                        });

                        localExt.SysExt.CurrentProfile = profileToSet;
                        saveExt = true;

                        // Entering Away logs out of queues and disallows external calls. Leaving
                        // Away sets Normal and allows calls, even when GetProfileAfterAway chose
                        // the out-of-hours member.
                        QueueStatusType extQueueStatus = isAwayHr ? QueueStatusType.LoggedOut : QueueStatusType.Normal;
                        CheckUpAutoOpt(localExt, extQueueStatus, !isAwayHr, ref saveExt);
                    }
                    else //can be in: already away tima and u leave profile to
                    {
                        Log.I("Profile was not updated for away office hours reached because the current profile status was not as expected", new object[] { });
                        Log.I("Current status: {0} while trying to switch to: {1}", new object[]
                                        {
                                        localExt.SysExt.CurrentProfile != null ?
                                            localExt.SysExt.CurrentProfile.Name : ""
                                        ,
                                        isAwayHr ? "Away" : "Available/Custom1 or Out of Office/Custom2"
                                        });
                    }

                }
                else
                {
                    Log.X("The current time is not an away office hours time", new object[] { });
                }
            }

            if (!saveExt)
            {
                // Reached only when no profile change was saved. At an office boundary with
                // profile switching off, the queue and call options alone follow the boundary.
                if (isStartTime && !localExt.SwitchStatToOutOff)
                {
                    if (localExt.AutoLogOutQueue || localExt.AutoDisableOutCalls)
                    {
                        QueueStatusType extQueueStatus = inOfficeHour ? QueueStatusType.Normal : QueueStatusType.LoggedOut;
                        Log.I("Changing queue status for extension: {0} from: {1} to: {2}", new object[]
                            {
                                localExt.SysExt.Number,
                                localExt.SysExt.QueueStatus,
                                extQueueStatus,
                            });

                        CheckUpAutoOpt(localExt, extQueueStatus, inOfficeHour, ref saveExt);
                    }
                }
            }

            // One Save covers every change made above.
            if (saveExt)
            {
                localExt.SysExt.Save();
            }
        }

        /// <summary>
        /// Chooses the profile to restore when an away range ends: avProfName if currentTime is
        /// inside today's office ranges (global or the extension's own, per UseGlobalOffHours),
        /// otherwise outOfProfName. No ranges today gives outOfProfName. Example: office
        /// 08:00–16:00 (stored end 16:01) with an away range ending at 13:00 gives avProfName.
        /// Returns null if no profile has the chosen name.
        /// </summary>
        private FwdProfile GetProfileAfterAway(LocalExtension localExt, DateTime currentTime, string avProfName, string outOfProfName)
        {
            FwdProfile profileToSet;
            List<HourRangeLocal> hrRangeLst;
            if (localExt.UseGlobalOffHours)
            {
                hrRangeLst = _globalOfficeHours.ContainsKey(currentTime.DayOfWeek) ? _globalOfficeHours[currentTime.DayOfWeek] : null;
            }
            else
            {
                hrRangeLst = localExt.OffHourRange != null && localExt.OffHourRange.ContainsKey(currentTime.DayOfWeek) ? localExt.OffHourRange[currentTime.DayOfWeek] : null;
            }

            if (hrRangeLst == null)
            {
                profileToSet = GetProfileByName(outOfProfName, localExt.SysExt);
            }
            else //can happen that for today we need avail value
            {
                bool available = false;
                foreach (HourRangeLocal hourRange in hrRangeLst)
                {
                    // The same start-inclusive, end-exclusive hour and minute test as ISInOffice.
                    if (hourRange.StratTime.Hour < currentTime.Hour ||
                       ((hourRange.StratTime.Hour == currentTime.Hour) &&
                        hourRange.StratTime.Minute <= currentTime.Minute))
                    {
                        if (hourRange.EndTime.Hour > currentTime.Hour ||
                        ((hourRange.EndTime.Hour == currentTime.Hour) &&
                        hourRange.EndTime.Minute > currentTime.Minute))
                        {
                            available = true;
                            break;
                        }
                    }
                }

                profileToSet = available ? GetProfileByName(avProfName, localExt.SysExt) :
                                    GetProfileByName(outOfProfName, localExt.SysExt);
            }

            return profileToSet;
        }

        /// <summary>
        /// Tells whether currentTime is a start or end minute of one of today's ranges, scanning in
        /// list order and stopping at the first match; it returns true for a start and false for an
        /// end. isInHrCollection is only ever set to true here, so callers initialise it to false.
        /// A missing weekday or no match returns true with the flag untouched, which callers read
        /// as "not a boundary".
        /// </summary>
        private bool IsStartTime(DateTime currentTime, Dictionary<DayOfWeek, List<HourRangeLocal>> offHoursDict, ref bool isInHrCollection)
        {
            if (offHoursDict.ContainsKey(currentTime.DayOfWeek))
            {
                foreach (HourRangeLocal hourRange in offHoursDict[currentTime.DayOfWeek])
                {
                    if (hourRange.StratTime.Hour == currentTime.Hour &&
                        hourRange.StratTime.Minute == currentTime.Minute)
                    {
                        isInHrCollection = true;
                        return true;
                    }

                    if (hourRange.EndTime.Hour == currentTime.Hour &&
                        hourRange.EndTime.Minute == currentTime.Minute)
                    {
                        isInHrCollection = true;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Linear search by exact, case-sensitive name through the extension's forwarding profiles;
        /// returns the first match or null.
        /// </summary>
        private FwdProfile GetProfileByName(string profileName, Extension ext)
        {
            foreach (FwdProfile profile in ext.FwdProfiles)
            {
                if (profile.Name.Equals(profileName))
                {
                    return profile;
                }
            }

            return null;
        }
        #endregion

        #region Help functions

        /// <summary>
        /// Groups ranges by weekday and moves each end time forward one minute, turning the
        /// configured inclusive end minute into the exclusive end used by ISInOffice and the end
        /// boundary used in _allHoursDict. Example: 09:00–16:59 becomes start 09:00 and end 17:00,
        /// so the leaving-hours boundary fires at 17:00. An empty array gives an empty dictionary.
        /// </summary>
        private Dictionary<DayOfWeek, List<HourRangeLocal>> GetHoursRangeLocal(HoursRange[] arr)
        {
            Dictionary<DayOfWeek, List<HourRangeLocal>> resultDict = new Dictionary<DayOfWeek, List<HourRangeLocal>>();
            for (int i = 0; i < arr.Length; i++)
            {
                HourRangeLocal hrLoc = new HourRangeLocal();
                hrLoc.StratTime = arr[i].StartTime;
                hrLoc.EndTime = arr[i].EndTime.AddMinutes(1);
                hrLoc.dayOfWeek = arr[i].DayOfWeek;

                if (!resultDict.ContainsKey(hrLoc.dayOfWeek))
                {
                    resultDict[hrLoc.dayOfWeek] = new List<HourRangeLocal>();
                }

                resultDict[hrLoc.dayOfWeek].Add(hrLoc);
            }

            return resultDict;
        }

        #endregion

        #region Notifications

        /// <summary>
        /// Drains _notifQueue on the timer thread while the writer lock is held. Each item is
        /// dequeued under _messQueueSem and applied outside it, so event threads can keep
        /// enqueueing. Processing stops once the time budget from curentTime is used up, and the
        /// remaining items wait for later ticks. Exceptions outside the per-item handling are
        /// logged and end the drain.
        /// </summary>
        void HandlePhoneSystemUpdates(DateTime curentTime)
        {
            try
            {
                bool letWriteLockExp = false;
                // One holder is reused across iterations. ObjArgs is reset to null each time, so
                // an iteration that could not dequeue applies nothing and the loop tries again.
                NotifObj notObj = new NotifObj();
                
                while (_notifQueue.Count > 0)
                {
                    if (letWriteLockExp)
                    {
                        break;
                    }

                    notObj.ObjArgs = null;
                    if (_messQueueSem.WaitOne(SemTimeOutNotif, false))
                    {
                        try
                        {
                            notObj = _notifQueue.Dequeue();
                            // Coalescing: a DN queued n times is skipped until its count reaches
                            // 1. Example: three updates for one DN give count 3; the first two
                            // dequeues drop it to 2 and 1 and are skipped, and the third drops it
                            // to 0 and is applied. A DN missing from _updatedDns throws inside the
                            // inner try, and the item is applied anyway.
                            if (notObj.ObjArgs.ConfObject is DN)
                            {
                                try
                                {
                                    if (_updatedDns[notObj.ObjArgs.ConfObject as DN] != 1)
                                    {
                                        _updatedDns[notObj.ObjArgs.ConfObject as DN] = _updatedDns[notObj.ObjArgs.ConfObject as DN] - 1;
                                        // continue still runs the finally below, so the semaphore
                                        // is released and the time budget is checked.
                                        continue;
                                    }
                                    _updatedDns[notObj.ObjArgs.ConfObject as DN] = _updatedDns[notObj.ObjArgs.ConfObject as DN] - 1;
                                }
                                catch
                                {
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            Log.E(string.Format(
                                        "The following error appeared while handling phone system update on semaphore, {0} \r\n {1}",
                                            e.Message, e.StackTrace), new object[] { });

                        }
                        finally
                        {
                            _messQueueSem.Release();
                            // Sets the flag checked at the top of the loop once the budget
                            // measured from the tick's SignalTime is exceeded.
                            if ((DateTime.Now - curentTime).TotalSeconds > TimeForPhEventsHandl)
                            {
                                letWriteLockExp = true;
                            }
                        }
                    }

                    // Add and Delete go to their own handlers; every other case, including Update,
                    // goes to HandleUpdateObj.
                    if (notObj.ObjArgs != null)
                    {
                        if (notObj.NotificationType == NotifType.Add && !notObj.ObjArgs.EntityName.Equals("REGISTRATION"))
                        {
                            HandleInsertObj(notObj.ObjArgs, curentTime);
                        }
                        else if (notObj.NotificationType == NotifType.Delete && !notObj.ObjArgs.EntityName.Equals("REGISTRATION"))
                        {
                            HandledeleteObj(notObj.ObjArgs);
                        }
                        else
                        {
                            HandleUpdateObj(notObj.ObjArgs, curentTime);
                        }

                        if ((DateTime.Now - curentTime).TotalSeconds > TimeForPhEventsHandl)
                        {
                            break;
                        }
                    }
                }
            }

            catch (Exception e)
            {
                Log.E(string.Format(
                    "The following error appeared while handling phone system update, {0} \r\n {1}",
                        e.Message, e.StackTrace), new object[] { });
            }
        }

        /// <summary>
        /// Only Extension objects are added; other inserted objects are ignored.
        /// </summary>
        private void HandleInsertObj(NotificationEventArgs evArgs, DateTime currentTime)
        {
            if (evArgs.ConfObject is Extension)
            {
                AddExtensionItem(evArgs.ConfObject as Extension, currentTime);
            }
        }

        /// <summary>
        /// Known extensions are reconciled with their new settings, and unknown ones are added as
        /// new. A Parameter update, which ps_Updated lets through under one name only, triggers a
        /// recheck of the tenant office hours.
        /// </summary>
        private void HandleUpdateObj(NotificationEventArgs evArgs, DateTime currentTime)
        {
            if (evArgs.ConfObject is Extension)
            {
                Extension ext = evArgs.ConfObject as Extension;
                if (_extDict.ContainsKey(ext))
                {
                    bool doUpdate = false;

                    LocalExtension localExt = _extDict[ext];
                    if (!evArgs.EntityName.Equals("REGISTRATION"))
                    {
                        doUpdate = CheckUpdateLocalExtension(localExt, ext, currentTime);
                    }
                    // When CheckUpdateLocalExtension did not already re-key the entry, it is
                    // re-keyed here, so _extDict and SysExt hold the newly delivered Extension
                    // object instead of the stale one.
                    if (!doUpdate)
                    {
                        _extDict.Remove(ext);
                        localExt.SysExt = ext;
                        _extDict[ext] = localExt;
                    }

                }
                else
                {
                    // Uses DateTime.Now, not the tick time, to set the initial state of this new
                    // extension.
                    AddExtensionItem(ext, DateTime.Now);
                }
            }
            else
                if (evArgs.ConfObject is Parameter)
                {
                    CheckAndUpdateGlobalOffHours(currentTime);
                }
        }

        /// <summary>
        /// Rebuilds _globalOfficeHours when the tenant ranges differ from the cached ones, then
        /// re-indexes each extension that uses global hours: old boundaries leave _allHoursDict,
        /// new ones are added, and OffHourRange points at the new shared instance. Extensions with
        /// an active option are re-evaluated for the current time without profile-based queue
        /// alignment, and deflect settings are refreshed where configured.
        /// </summary>
        private void CheckAndUpdateGlobalOffHours(DateTime currentTime)
        {
            Tenant tenant = PhoneSystem.Root.GetTenants()[0];
            if (!HoursRangeEqual(tenant.OfficeHoursRanges, _globalOfficeHours))
            {
                // The old dictionary is kept so RemoveHours can delete exactly the boundaries that
                // were indexed from it.
                Dictionary<DayOfWeek, List<HourRangeLocal>> globalHrToBeRemoved = _globalOfficeHours;
                _globalOfficeHours = GetHoursRangeLocal(tenant.OfficeHoursRanges);
                foreach (KeyValuePair<DN, LocalExtension> kvp in _extDict)
                {
                    if (kvp.Value.UseGlobalOffHours)
                    {
                        RemoveHours(globalHrToBeRemoved, kvp.Value, kvp.Key);
                        AddLocalExtToGlobalDict(_globalOfficeHours, kvp.Value);
                        kvp.Value.OffHourRange = _globalOfficeHours;

                        if (kvp.Value.SwitchStatToOutOff || kvp.Value.AutoLogOutQueue || kvp.Value.AutoDisableOutCalls)
                        {
                            CheckExtStatus(kvp.Value, currentTime, false);
                            if (kvp.Value.UseDeflectForCurrProf)
                            {
                                kvp.Value.CheckAndUpdateDeflect(kvp.Value.SysExt, currentTime);
                            }
                        }
                        else
                        if (kvp.Value.UseDeflectForCurrProf && kvp.Value.HasExterOutOffRule)
                        {
                            kvp.Value.CheckAndUpdateDeflect(kvp.Value.SysExt, currentTime);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Reconciles a known LocalExtension with a fresh Extension after a change notification. It
        /// records profile changes, re-reads the option flags, moves away and office ranges in or
        /// out of _allHoursDict when their options or ranges changed, and updates the queue and
        /// call flags. Returns true when schedule settings changed; in that case the entry is
        /// re-keyed and the current state reapplied here.
        /// </summary>
        private bool CheckUpdateLocalExtension(LocalExtension localExt, Extension sysExt, DateTime currentTime)
        {
            bool updatedHours = false;
            bool queueUpdated = false;
            // A profile switch made on the phone system counts as a queue change, so queue and
            // call options are realigned to the new profile below.
            queueUpdated = CheckProfileChanges(sysExt, localExt);

            DNProperty offHourProp = sysExt.GetPropertyByName(OfficeHoursProp);
            if (offHourProp != null)
            {
                FwdProfile customProf = null;
                bool useGlobalHours = false, outOfOffHours = false, autoLogoutQueue = false, setStatToAway = false, autoDisableOutCalls = false;

                // The freshly read flags are compared one by one with the cached ones on localExt
                // in the steps that follow.
                LocalExtension.GetCheckState(offHourProp.Value,
                        ref useGlobalHours, ref outOfOffHours,
                        ref autoLogoutQueue, ref autoDisableOutCalls, ref setStatToAway);

                // Away option toggled. Turning it off unindexes the old away ranges; turning it on
                // loads and indexes rule 1 of CustomHours if that rule exists and has ranges.
                if (setStatToAway != localExt.SetStatToAway)
                {
                    updatedHours = true;
                    if (localExt.SetStatToAway)
                    {
                        if (localExt.AwayOffHours != null)
                        {
                            RemoveHours(localExt.AwayOffHours, localExt, sysExt);
                        }
                    }
                    else
                    {
                        customProf = GetProfileByName("CustomHours", sysExt);
                        if (customProf != null && customProf.ForwardingRules.Length > 1
                            && customProf.ForwardingRules[1].HoursRanges.Length > 0)
                        {
                            localExt.AwayOffHours = GetHoursRangeLocal(customProf.ForwardingRules[1].HoursRanges);
                            AddLocalExtToGlobalDict(localExt.AwayOffHours, localExt);
                        }
                    }

                    localExt.SetStatToAway = setStatToAway;
                }
                else
                    if (setStatToAway)
                    {
                        // Away option unchanged and on: ranges are reloaded when none are cached
                        // or when rule 1's ranges differ from the cached ones.
                        customProf = GetProfileByName("CustomHours", sysExt);
                        if (localExt.AwayOffHours == null ||
                           (customProf != null && customProf.ForwardingRules.Length > 1 &&
                               !HoursRangeEqual(customProf.ForwardingRules[1].HoursRanges, localExt.AwayOffHours)))
                        {
                            updatedHours = true;
                            if (localExt.AwayOffHours != null)
                            {
                                RemoveHours(localExt.AwayOffHours, localExt, sysExt);
                            }

                            if (customProf != null && customProf.ForwardingRules.Length > 1)
                            {
                                localExt.AwayOffHours = GetHoursRangeLocal(customProf.ForwardingRules[1].HoursRanges);
                                AddLocalExtToGlobalDict(localExt.AwayOffHours, localExt);
                            }
                        }
                    }

                // Switching from global to own hours unindexes the global ranges and loads rule 0.
                // Switching to global unindexes the own ranges and shares _globalOfficeHours.
                if (localExt.UseGlobalOffHours != useGlobalHours)
                {
                    updatedHours = true;
                    if (localExt.UseGlobalOffHours)
                    {
                        //Remove global hours from global dict
                        RemoveHours(_globalOfficeHours, localExt, sysExt);

                        if (customProf == null)
                        {
                            customProf = GetProfileByName("CustomHours", sysExt);
                        }

                        if (customProf != null && customProf.ForwardingRules.Length > 1 &&
                                    customProf.ForwardingRules[0].HoursRanges.Length > 0)
                        {
                            localExt.OffHourRange = GetHoursRangeLocal(customProf.ForwardingRules[0].HoursRanges);
                            AddLocalExtToGlobalDict(localExt.OffHourRange, localExt);
                        }
                    }
                    else
                    {
                        if (localExt.OffHourRange != null)
                        {
                            //remove ext off hours dict
                            RemoveHours(localExt.OffHourRange, localExt, sysExt);
                        }

                        AddLocalExtToGlobalDict(_globalOfficeHours, localExt);
                        localExt.OffHourRange = _globalOfficeHours;
                    }

                    localExt.UseGlobalOffHours = useGlobalHours;
                }
                else
                    if (!useGlobalHours)
                    {
                        // Still on own hours: rule 0 is reloaded when no ranges are cached or when
                        // they differ.
                        if (customProf == null)
                        {
                            customProf = GetProfileByName("CustomHours", sysExt);
                        }

                        if (localExt.OffHourRange == null ||
                           (customProf != null && customProf.ForwardingRules.Length > 1 &&
                               !HoursRangeEqual(customProf.ForwardingRules[0].HoursRanges, localExt.OffHourRange)))
                        {
                            updatedHours = true;
                            if (localExt.OffHourRange != null)
                            {
                                RemoveHours(localExt.OffHourRange, localExt, sysExt);
                            }

                            if (customProf != null && customProf.ForwardingRules.Length > 1)
                            {
                                localExt.OffHourRange = GetHoursRangeLocal(customProf.ForwardingRules[0].HoursRanges);
                                AddLocalExtToGlobalDict(localExt.OffHourRange, localExt);
                            }
                        }
                    }

                // A change of the switch-to-out-of-office flag alone also counts as a schedule
                // change, so the flag is stored and the state reapplied below.
                if (!updatedHours)
                {
                    if (localExt.SwitchStatToOutOff != outOfOffHours)
                    {
                        updatedHours = true;
                    }
                }

                if (localExt.AutoLogOutQueue != autoLogoutQueue)
                {
                    queueUpdated = true;
                    localExt.AutoLogOutQueue = autoLogoutQueue;
                }

                if (localExt.AutoDisableOutCalls != autoDisableOutCalls)
                {
                    localExt.AutoDisableOutCalls = autoDisableOutCalls;
                    queueUpdated = true;
                }


                if (updatedHours)
                {
                    localExt.SwitchStatToOutOff = outOfOffHours;
                    localExt.SysExt = sysExt;

                    // Remove and then re-add replaces the dictionary key with the new Extension
                    // instance.
                    _extDict.Remove(sysExt);
                    _extDict[sysExt] = localExt;
                    // With every option off there is nothing to enforce, so the status check is
                    // skipped.
                    if (setStatToAway || outOfOffHours || autoLogoutQueue || autoDisableOutCalls)
                    {
                        CheckExtStatus(localExt, currentTime, queueUpdated);
                    }
                }
                else
                    if (queueUpdated)
                    {
                        // Only queue or call flags (or the profile) changed: they are realigned
                        // with the current profile and saved at once.
                        localExt.SysExt = sysExt;
                        CheckUpQueueStatExtCalls(localExt, true);
                    }
            }

            localExt.CheckAndUpdateDeflect(sysExt, currentTime);
            return updatedHours;
        }

        /// <summary>
        /// Detects a profile switch since the last notification by comparing against the cached
        /// CurrentProfileName, and updates that cache. On a change, it copies the value of the
        /// profile's own RING_MY_MOBILE_* property into RING_MY_MOBILE when the two differ. A null
        /// current profile counts as no change. Errors are logged, and the flag keeps whatever was
        /// set before the failure.
        /// </summary>
        private bool CheckProfileChanges(Extension sysExt, LocalExtension localExt)
        {
            bool changed = false;
            try
            {
                if (sysExt.CurrentProfile != null
                          && !sysExt.CurrentProfile.Name.Equals(localExt.CurrentProfileName))
                {
                    changed = true;
                    localExt.CurrentProfileName = sysExt.CurrentProfile.Name;
                    DNProperty corespUserProf = null;

                    // Profile names without a matching case leave corespUserProf null, and
                    // RING_MY_MOBILE is left unchanged.
                    switch (sysExt.CurrentProfile.Name)
                    {
                        case "Available":
                            corespUserProf = sysExt.GetPropertyByName("RING_MY_MOBILE_AV");
                            break;
                        case "Away":
                            corespUserProf = sysExt.GetPropertyByName("RING_MY_MOBILE_AWAY");
                            break;
                        case "Out of office":
                            corespUserProf = sysExt.GetPropertyByName("RING_MY_MOBILE_OUTOFF");
                            break;
                        case "Custom 1":
                            corespUserProf = sysExt.GetPropertyByName("RING_MY_MOBILE_CUST1");
                            break;
                        case "Custom 2":
                            corespUserProf = sysExt.GetPropertyByName("RING_MY_MOBILE_CUST2");
                            break;
                    }

                    if (corespUserProf != null)
                    {
                        DNProperty ringMyMob = sysExt.GetPropertyByName("RING_MY_MOBILE");
                        if (ringMyMob == null || ringMyMob.Value != corespUserProf.Value)
                        {
                            CreateOrUpdateProp(sysExt, corespUserProf.Value, "RING_MY_MOBILE", "Ring my mobile dn property option", false);                            
                        }                        
                    }
                }
            }
            catch (Exception e)
            {
                Log.E(string.Format("The following error appeared while updating the ring my mobile option for extension: {0} \r\n Error: {1} \r\n {2}", sysExt != null ? sysExt.Number : string.Empty, e.Message, e.StackTrace), new object[] { });
            }

            return changed;
        }

        /// <summary>
        /// Exact, case-sensitive membership test; a null name matches nothing.
        /// </summary>
        private static bool NameInCollection(string name, params string[] collection)
        {
            foreach (string item in collection)
            {
                if (item.Equals(name))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Compares freshly read ranges with a cached weekday dictionary. The totals must agree,
        /// and each new range, with its end moved one minute as GetHoursRangeLocal does, must match
        /// a cached range on the same weekday by start and end hour and minute. Example: a cached
        /// Monday 09:00–17:01 equals a new Monday 09:00–17:00. Order within a day does not matter.
        /// </summary>
        private bool HoursRangeEqual(HoursRange[] updatedHrRangeArr, Dictionary<DayOfWeek, List<HourRangeLocal>> oldHourRange)
        {
            int totalItems = 0;
            foreach (KeyValuePair<DayOfWeek, List<HourRangeLocal>> kvp in oldHourRange)
            {
                totalItems = totalItems + kvp.Value.Count;
            }

            if (totalItems != updatedHrRangeArr.Length)
            {
                return false;
            }


            foreach (HoursRange hr in updatedHrRangeArr)
            {
                DateTime end = hr.EndTime.AddMinutes(1);
                if (!oldHourRange.ContainsKey(hr.DayOfWeek))
                {
                    return false;
                }

                bool found = false;
                foreach (HourRangeLocal oldHourRangeItem in oldHourRange[hr.DayOfWeek])
                {
                    if (oldHourRangeItem.dayOfWeek == hr.DayOfWeek)
                    {
                        if (oldHourRangeItem.StratTime.Hour == hr.StartTime.Hour &&
                            oldHourRangeItem.StratTime.Minute == hr.StartTime.Minute &&
                            oldHourRangeItem.EndTime.Hour == end.Hour &&
                            oldHourRangeItem.EndTime.Minute == end.Minute)
                        {
                            found = true;
                            break;
                        }
                    }
                }

                if (!found)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Removes a deleted DN's LocalExtension. Its office ranges (global or own) and its away
        /// ranges are unindexed from _allHoursDict before the entry leaves _extDict, so the timer
        /// stops acting on it. DNs not in _extDict are ignored.
        /// </summary>
        private void HandledeleteObj(NotificationEventArgs evArgs)
        {
            if (evArgs.ConfObject is DN)
            {
                DN removedDN = evArgs.ConfObject as DN;
                if (_extDict.ContainsKey(removedDN))
                {
                    LocalExtension localExt = _extDict[removedDN];
                    if (localExt.UseGlobalOffHours)
                    {
                        RemoveHours(_globalOfficeHours, localExt, removedDN);

                    }
                    else if (localExt.OffHourRange != null)
                    {
                        RemoveHours(localExt.OffHourRange, localExt, removedDN);
                    }

                    if (localExt.SetStatToAway && localExt.AwayOffHours != null)
                    {
                        RemoveHours(localExt.AwayOffHours, localExt, removedDN);
                    }

                    _extDict.Remove(removedDN);
                }
            }
        }

        /// <summary>
        /// Unindexes an extension from each start and end key of the given ranges, then drops any
        /// weekday whose dictionary became empty. Weekdays absent from _allHoursDict are skipped.
        /// </summary>
        private void RemoveHours(Dictionary<DayOfWeek, List<HourRangeLocal>> hoursToBeRemoved, LocalExtension extToBeRem, DN sysDn)
        {
            Dictionary<DateTime, List<LocalExtension>> allHoursCurDayDict;
            foreach (KeyValuePair<DayOfWeek, List<HourRangeLocal>> kvp in hoursToBeRemoved)
            {
                if (_allHoursDict.ContainsKey(kvp.Key))
                {
                    allHoursCurDayDict = _allHoursDict[kvp.Key];
                    foreach (HourRangeLocal hrLoc in kvp.Value)
                    {
                        RemoveLocalExtFromDict(allHoursCurDayDict, hrLoc.StratTime, extToBeRem, sysDn);
                        RemoveLocalExtFromDict(allHoursCurDayDict, hrLoc.EndTime, extToBeRem, sysDn);
                    }

                    if (allHoursCurDayDict.Count == 0)
                    {
                        _allHoursDict.Remove(kvp.Key);
                    }
                }
            }
        }

        /// <summary>
        /// List.Remove drops only the first matching instance, and one extension can appear several
        /// times under a key, so entries whose SysExt is sysDn are removed in a second pass. The
        /// by-DN pass also catches entries holding an older LocalExtension object for the same DN.
        /// A list left empty removes its key.
        /// </summary>
        private void RemoveLocalExtFromDict(Dictionary<DateTime, List<LocalExtension>> allHoursCurDayDict, DateTime key, LocalExtension extToBeRem, DN sysDn)
        {
            if (allHoursCurDayDict.ContainsKey(key))
            {
                List<LocalExtension> extLocLst = allHoursCurDayDict[key];
                if (extLocLst.Contains(extToBeRem))
                {
                    extLocLst.Remove(extToBeRem);
                }
                else
                {
                    RemoveExtFormList(extLocLst, sysDn);
                }

                if (extLocLst.Contains(extToBeRem))
                {
                    RemoveExtFormList(extLocLst, sysDn);
                }

                if (extLocLst.Count == 0)
                {
                    allHoursCurDayDict.Remove(key);
                }
            }
        }

        /// <summary>
        /// Removes every entry whose SysExt equals sysDn under ==. The index steps back after
        /// RemoveAt so that the element shifted into that slot is checked too.
        /// </summary>
        private void RemoveExtFormList(List<LocalExtension> extLst, DN sysDn)
        {
            try
            {
                for (int i = 0; i < extLst.Count; i++)
                {
                    if (extLst[i].SysExt == sysDn)
                    {
                        extLst.RemoveAt(i);
                        i--;
                    }
                }
            }
            catch (Exception e)
            {
                Log.E(string.Format("The following error appeared while removing extension: {0} from collection, {1} \r\n {2}", sysDn != null ? sysDn.Number : string.Empty, e.Message, e.StackTrace), new object[] { });
            }
        }

        /// <summary>
        /// Only extension inserts are queued.
        /// </summary>
        private void ps_Inserted(object sender, NotificationEventArgs e)
        {
            if (!(e.ConfObject is Extension))
            {
                return;
            }

            AddNotification(e, NotifType.Add);
        }

        /// <summary>
        /// Queues extension updates and updates of the Parameter named DUMMYGLOBALOFFHOURSEV; the
        /// latter leads HandleUpdateObj to recheck the tenant office hours.
        /// </summary>
        private void ps_Updated(object sender, NotificationEventArgs e)
        {
            if (!(e.ConfObject is Extension) &&
                !(e.ConfObject is Parameter && (e.ConfObject as Parameter).Name == "DUMMYGLOBALOFFHOURSEV"))
            {
                return;
            }

            AddNotification(e, NotifType.Update);
        }

        /// <summary>
        /// Any deleted DN is queued, whatever its type.
        /// </summary>
        private void ps_Deleted(object sender, NotificationEventArgs e)
        {
            if (!(e.ConfObject is DN))
            {
                return;
            }
            AddNotification(e, NotifType.Delete);
        }

        /// <summary>
        /// Enqueues a notification from an event thread and increments the DN's pending count used
        /// for coalescing. REGISTRATION entities are dropped. If _messQueueSem is not free within
        /// the wait, it sleeps and retries recursively while still holding _stopEvents, which
        /// Monitor allows because the lock is reentrant. The event thread therefore waits until the
        /// item is queued.
        /// </summary>
        private void AddNotification(NotificationEventArgs objArgs, NotifType nType)
        {
            if (objArgs.EntityName.Equals("REGISTRATION"))
            {
                return;
            }

            lock (_stopEvents)
            {
                if (_messQueueSem.WaitOne(TimeOutForNotif, false))
                {
                    if (objArgs.ConfObject is DN)
                    {
                        DN dn = objArgs.ConfObject as DN;
                        if (_updatedDns.ContainsKey(dn))
                        {
                            _updatedDns[dn] = _updatedDns[dn] + 1;
                        }
                        else
                        {
                            _updatedDns[dn] = 1;
                        }
                    }

                    _notifQueue.Enqueue(new NotifObj(nType, objArgs));
                    _messQueueSem.Release();
                }
                else
                {
                    Thread.Sleep(SemTimeOutNotif);
                    AddNotification(objArgs, nType);
                }
            }
        }

        #endregion

        /// <summary>
        /// Disables the timer, closes both semaphores and the timer, and detaches the event
        /// handlers. Removal works with new delegate instances because delegates compare by target
        /// and method. Exceptions are swallowed, so a stop that fails partway reports nothing.
        /// </summary>
        internal void Stop()
        {
            try
            {
                _timer.Enabled = false;
                _messQueueSem.Close();
                _handledExtSemaphore.Close();
                _timer.Close();
                _timer.Dispose();
                PhoneSystem root = PhoneSystem.Root;
                root.Updated -= new NotificationEventHandler(ps_Updated);
                root.Inserted -= new NotificationEventHandler(ps_Inserted);
                root.Deleted -= new NotificationEventHandler(ps_Deleted);
            }
            catch
            { }
        }

        #region static helper methods

        /// <summary>
        /// Creates or updates dn
        /// </summary>
        /// <param name="dn">dn to be modified</param>
        /// <param name="newVal">new property dn value</param>
        /// <param name="propName">property dn name</param>
        /// <param name="propDesc">property dn description</param>
        /// <param name="throwExc">if throws additional exception for save property in case of fail on second save</param>
        public static void CreateOrUpdateProp(DN dn, string newVal, string propName, string propDesc, bool throwExc)
        {
            DNProperty prop = dn.GetPropertyByName(propName);
            try
            {
                if (null == prop)
                {
                    prop = dn.CreateProperty();
                    prop.Name = propName;
                    prop.Description = propDesc;
                    prop.Type = PropertyType.Basic;

                }

                // Saves only when the value differs, so an unchanged value causes no write.
                if (prop.Value != newVal)
                {
                    prop.Value = newVal;
                    prop.Save();
                }

            }
            catch (Exception exc)
            {
                if (throwExc)
                {
                    throw exc;
                }
                // First failure: reload the DN and retry once with throwExc true, so a second
                // failure is rethrown instead of being retried again.
                dn.Refresh();
                CreateOrUpdateProp(dn, newVal, propName, propDesc, true);
            }

        }

        #endregion
    }
}
