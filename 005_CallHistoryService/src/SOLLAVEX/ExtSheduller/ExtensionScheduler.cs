/*
 * Keeps phone-system extensions' forwarding profiles, queue status and external-call permission in
 * step with office hours, away hours and holidays. Start loads every extension of the first tenant
 * into _extDict, indexes each office and away range boundary by weekday and minute in
 * _allHoursDict, and subscribes to phone-system insert, update and delete events. Those event
 * handlers only queue work through AddNotification; the 8-second poll timer drains the queue under
 * the writer lock and then, when a tick falls on an indexed boundary, updates the extensions
 * listed there under the reader lock. A one-shot midnight timer and a debounced clock-change
 * handler refresh the holiday flag and recheck every extension that has an automatic option.
 * Profile names held before a switch to Away are kept in _prevCurProfile so the matching profile
 * can be restored when away hours end.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Timers;
using SOLLAVEX.Configuration;
using System.Reflection;
using System.Threading;
using CallHistoryService.OtherTasks;


namespace SOLLAVEX.ExtSheduller
{
    /// <summary>
    /// Single instance reached through Root, with a private constructor; Start fills its
    /// collections, and the notification queue and the two timers keep them current.
    /// </summary>
    internal class ExtensionScheduler
    {
        /// <summary>
        /// 60,000 ms, one minute, which fits in a ushort (maximum 65,535). It is the writer-lock
        /// timeout for the holiday and clock-change rechecks, after which AcquireWriterLock throws.
        /// </summary>
        private const ushort CheckExtsTimeInterval = 1 * 60 * 1000;


        /// <summary>
        /// Dated holidays keyed year*10000 + month*100 + day: month 3, day 7 of year Y gives
        /// Y*10000 + 307. GetRecurrentHashKey builds keys the same way so lookups match.
        /// </summary>
        private ThreadSafeDictionary<int, OfficeHoliday> _yearOffHolidays;

        /// <summary>
        /// Yearly recurring holidays keyed month*100 + day, so month 3, day 7 gives 307 and matches
        /// that date in any year.
        /// </summary>
        private ThreadSafeDictionary<int, OfficeHoliday> _recOfficeHolidays;

        /// <summary>
        /// Whether today is in either holiday dictionary; set by CheckHolidayForCurrTime and read
        /// by every status check, which ignores holiday-excepting ranges while it is true.
        /// </summary>
        bool _isTodayHoliday;
        /// <summary>
        /// One-shot timer armed by InitHolidayTimer to fire at the next midnight; created on first
        /// arm and reused afterwards.
        /// </summary>
        private System.Timers.Timer _holidayTimer;
        /// <summary>
        /// Date the midnight timer was armed for; DayChanged and TimeChanged compare it with
        /// DateTime.Today to tell whether the date has really moved.
        /// </summary>
        private DateTime _timerInitDateTime;
        /// <summary>
        /// Guards filling and reading the two holiday dictionaries.
        /// </summary>
        private object _lockReloadComplete;
        /// <summary>
        /// Serialises arming of the midnight timer with DayChanged and TimeChanged; Monitor is
        /// reentrant, so TimeChanged can call DayChanged while holding it.
        /// </summary>
        private object _lockInitTimer; 
        /// <summary>
        /// Guards creation and disposal of _timeChangedTimer, so a burst of clock-change events
        /// starts only one delayed handler.
        /// </summary>
        private object _lockTimeChanged;
        /// <summary>
        /// Pending 500 ms one-shot timer for a clock change; null when none is pending.
        /// </summary>
        private System.Threading.Timer _timeChangedTimer;
        /// <summary>
        /// Local state per extension. Keys compare through IEqDNComparer, which HandleUpdateObj
        /// relies on when it looks up the Extension object carried by a notification.
        /// </summary>
        ThreadSafeDictionary<SOLLAVEX.Configuration.DN, LocalExtension> _extDict = new ThreadSafeDictionary<SOLLAVEX.Configuration.DN, LocalExtension>(new IEqDNComparer());
        /// <summary>
        /// Tenant office hours per weekday, built by GetHoursRangeLocal.
        /// CheckAndUpdateGlobalOffHours replaces the whole dictionary, which is why extensions
        /// using global hours are pointed at the new one there.
        /// </summary>
        Dictionary<DayOfWeek, List<HourRangeLocal>> _globalOfficeHours;
        /// <summary>
        /// Boundary index: weekday, then a range start or end time, then the extensions to update
        /// at that minute. Times are keyed through _timeComparer, and an extension is added once
        /// per boundary it owns, so it can be listed more than once under one time.
        /// </summary>
        Dictionary<DayOfWeek, Dictionary<DateTime, List<LocalExtension>>> _allHoursDict = new Dictionary<DayOfWeek, Dictionary<DateTime, List<LocalExtension>>>();
        /// <summary>
        /// Profile name an extension had before being switched to Away, keyed by
        /// SysExt.GetHashCode(). It is read when away hours end or office hours change, so Custom 1
        /// users return to the Custom pair and others to Available or Out of office.
        /// </summary>
        Dictionary<Int32, string> _prevCurProfile = new Dictionary<int, string>(); 
        /// <summary>
        /// Boundary minute already processed by timeElapsed; DateTime.MaxValue means none, and the
        /// value is reset once a tick no longer matches it.
        /// </summary>
        DateTime _timeHandled = DateTime.MaxValue;
        /// <summary>
        /// Count of queued notifications per DN. AddNotification raises it and
        /// HandlePhoneSystemUpdates lowers it, so only the newest notification for a DN is
        /// processed.
        /// </summary>
        Dictionary<DN, int> _updatedDns = new Dictionary<DN, int>();
        /// <summary>
        /// Equality used for boundary times in _allHoursDict and for _timeHandled.
        /// </summary>
        private DateTimeComparer _timeComparer = new DateTimeComparer();
        /// <summary>
        /// Binary semaphore guarding _notifQueue and _updatedDns between the event threads and the
        /// timer thread.
        /// </summary>
        Semaphore _messQueueSem = new Semaphore(1, 1);
        /// <summary>
        /// Binary semaphore guarding _timeHandled.
        /// </summary>
        Semaphore _handledExtSemaphore = new Semaphore(1, 1);
        /// <summary>
        /// The writer side is held while notifications are applied and during holiday or
        /// clock-change rechecks. The reader side is held while timer boundaries are processed, so
        /// the index and extension state do not change mid-update.
        /// </summary>
        ReaderWriterLock _rwl = new ReaderWriterLock();
        /// <summary>
        /// Phone-system notifications waiting for the next timer tick.
        /// </summary>
        Queue<NotifObj> _notifQueue = new Queue<NotifObj>();
        /// <summary>
        /// Lock shared by Start and AddNotification, so events raised during the initial load wait
        /// until every extension is registered.
        /// </summary>
        private object _stopEvents = new object();
        /// <summary>
        /// Name of the DN property whose value LocalExtension parses into the per-extension feature
        /// flags.
        /// </summary>
        private static string OfficeHoursProp = "OFFICEHOURSPROPERTIES";

        /// <summary>
        /// Main poll timer, auto-reset every TimerInterval, started at the end of Start.
        /// </summary>
        private System.Timers.Timer _timer = new System.Timers.Timer();
        /// <summary>
        /// Instance created on first read of Root.
        /// </summary>
        private static ExtensionScheduler stRoot = null;
        /// <summary>
        /// Milliseconds to wait for the queue and handled-time semaphores and for the writer lock
        /// in timeElapsed; also the back-off before AddNotification retries.
        /// </summary>
        static int SemTimeOutNotif = 2000;
        /// <summary>
        /// Milliseconds AddNotification waits for the queue semaphore before backing off.
        /// </summary>
        static int TimeOutForNotif = 6000;
        /// <summary>
        /// Poll period in milliseconds. Several ticks fall in each minute, which is why TimeHandled
        /// stops a boundary minute from being processed twice.
        /// </summary>
        static int TimerInterval = 8000;
        /// <summary>
        /// Seconds after a tick's signal time at which HandlePhoneSystemUpdates stops draining and
        /// leaves the rest for later ticks.
        /// </summary>
        static int TimeForPhEventsHandl = 4;
        /// <summary>
        /// Reader-lock wait in milliseconds (two minutes) for boundary processing.
        /// </summary>
        static int TimeOutForTimerUpdate = 60 * 2 * 1000;
       #region Holiday methods
        /// <summary>
        /// Creates the holiday locks and dictionaries, hooks the clock-change event, loads holidays
        /// and arms the midnight timer for today. Any exception is logged and not rethrown.
        /// </summary>
        private void InitHolidays()
        {
            try
            {
                LoggerNet.Log.Info("Initialize holidays"); 
                // The locks are created here rather than at declaration, and lock on a null object
                // throws, so the holiday methods depend on InitHolidays having run first.
                _lockReloadComplete = new object();
                _lockInitTimer = new object();
                _lockTimeChanged = new object(); 
                _isTodayHoliday = false; 
                _holidayTimer = null;
                _yearOffHolidays = new ThreadSafeDictionary<int, OfficeHoliday>();
                _recOfficeHolidays = new ThreadSafeDictionary<int, OfficeHoliday>();
                TimeChangedHandler.Start();
                TimeChangedHandler.TimeChanged += new MethodInvoker(TimeChangedHandler_TimeChanged);
                // Passing false only sets _isTodayHoliday, since no extension has been registered
                // yet when Start calls this.
                LoadOfficeHolidays(false);
                lock (_lockInitTimer)
                {
                    InitHolidayTimer(DateTime.Now);
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while initializing holiday data");
                LoggerNet.Log.Exception(ex); 
            }
        }

        /// <summary>
        /// Detaches the clock-change handler and stops TimeChangedHandler; Stop calls it first.
        /// Removing a new delegate for the same method works because event removal matches on
        /// target and method.
        /// </summary>
        private void UnloadHolidayEvents()
        {
            try
            {
                LoggerNet.Log.Info("Unloading holiday events");
                TimeChangedHandler.TimeChanged -= new MethodInvoker(TimeChangedHandler_TimeChanged);
                TimeChangedHandler.Stop();
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while unloading events on stop");
                LoggerNet.Log.Exception(ex); 
            }
        }

        /// <summary>
        /// Compares the tenant's current holiday list with the cached dictionaries. It reloads them
        /// when the count differs, any holiday is new or differs in day, month, name or year, or
        /// the check itself throws. checkExtsAfterLoad is passed on so a reload can recheck
        /// extensions when today's holiday state flips.
        /// </summary>
        private void CheckUpHolidays(bool checkExtsAfterLoad)
        {            
            bool holidaysChanged = false;
            try
            {
                Tenant firstTent = PhoneSystem.Root.GetTenants()[0];
                OfficeHoliday[] updHolidays = firstTent.GetOfficeHolidays();
                // A count mismatch alone forces a reload; with equal counts, each holiday must be
                // found under its own key with equal fields.
                if (updHolidays.Length != _recOfficeHolidays.Count + _yearOffHolidays.Count) //check if size of dictionaries equals updated size and check if any value has been changed
                    holidaysChanged = true;
                else
                {
                    int key;
                    foreach (OfficeHoliday off in updHolidays)
                    {
                        if (off.IsRecurrent)
                        {
                            key = (off.Month * 100) + off.Day;
                            if (HolidayChanged(key, _recOfficeHolidays, off))
                            {
                                holidaysChanged = true;
                                break;
                            }
                        }
                        else
                        {
                            key = off.Year * 10000 + (off.Month * 100) + off.Day;
                            if (HolidayChanged(key, _yearOffHolidays, off))
                            {
                                holidaysChanged = true;
                                break;
                            }
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                // On error the cache is treated as stale and rebuilt.
                holidaysChanged = true; 
                LoggerNet.Log.Error("An error occurred while checking if holiday changed");
                LoggerNet.Log.Exception(ex); 
            }
            if (holidaysChanged)
            {
                //Clear holidays and load them again
                _recOfficeHolidays.Clear(); 
                _yearOffHolidays.Clear();
                LoadOfficeHolidays(checkExtsAfterLoad); 
            }
        }

        /// <summary>
        /// True when no holiday is stored under key, or the stored one differs in day, month, name
        /// or year. IsRecurrent is not compared, because recurrent and dated holidays live in
        /// separate dictionaries with different key shapes.
        /// </summary>
        private bool HolidayChanged(int key, ThreadSafeDictionary<int, OfficeHoliday> holidaysDict, OfficeHoliday offHoliday)
        {
            if (!holidaysDict.ContainsKey(key))
                return true;
            OfficeHoliday currentHol = holidaysDict[key];
            if (currentHol.Day != offHoliday.Day || currentHol.Month != offHoliday.Month || currentHol.Name != offHoliday.Name || currentHol.Year != offHoliday.Year)
                return true; 
            return false; 
        }

        /// <summary>
        /// Fills both dictionaries from the first tenant's holidays under _lockReloadComplete,
        /// overwriting any entry with the same key, then recomputes today's holiday flag. Entries
        /// are never removed here, so callers clear the dictionaries first when they want a full
        /// reload.
        /// </summary>
        private void LoadOfficeHolidays(bool checkExtsAfterLoad)
        {
            try
            {
                LoggerNet.Log.Info("Load holidays");
                lock (_lockReloadComplete)
                {
                    Tenant firstTent = PhoneSystem.Root.GetTenants()[0];
                    OfficeHoliday[] offices = firstTent.GetOfficeHolidays();
                    foreach (OfficeHoliday off in offices)
                    {
                        int key;
                        if (off.IsRecurrent)
                        {
                            key = (off.Month * 100) + off.Day;
                            _recOfficeHolidays[key] = off;
                        }
                        else
                        {
                            key = off.Year * 10000 + (off.Month * 100) + off.Day;
                            _yearOffHolidays[key] = off;
                        }
                    }
                }
                // DateTime.Today is used, so the flag describes the current local date rather than
                // the time of the event that triggered the load.
                CheckHolidayForCurrTime(DateTime.Today, checkExtsAfterLoad); 
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while loading office holidays");
                LoggerNet.Log.Exception(ex); 
            }
        }

        /// <summary>
        /// Builds the same keys LoadOfficeHolidays uses: month 3, day 7 gives 307 when recurrent,
        /// and Y*10000 + 307 for year Y otherwise.
        /// </summary>
        private int GetRecurrentHashKey(DateTime dateTime, bool isRecurrent)
        {
            if (isRecurrent)
                return (dateTime.Month * 100) + dateTime.Day;
            return dateTime.Year * 10000 + (dateTime.Month * 100) + dateTime.Day;
        }

        /// <summary>
        /// Sets _isTodayHoliday from the two dictionaries. When checkExtsAfterLoad is true and the
        /// value flips, the flag is stored first so CheckExtStatus sees it. Every extension that
        /// honours holidays and has an automatic option is then rechecked under the writer lock.
        /// </summary>
        private void CheckHolidayForCurrTime(DateTime today, bool checkExtsAfterLoad)
        {
            bool isHolidayToday; 
            lock (_lockReloadComplete)
            {
                if (_recOfficeHolidays.ContainsKey(GetRecurrentHashKey(today, true)) || _yearOffHolidays.ContainsKey(GetRecurrentHashKey(today, false)))
                    isHolidayToday = true;
                else
                    isHolidayToday = false; 
            }
            if (checkExtsAfterLoad && _isTodayHoliday != isHolidayToday)
            {
                _isTodayHoliday = isHolidayToday; 
                LoggerNet.Log.Info(String.Format("Update extensions on holiday changed at: {0}", today));
                // Waits up to one minute; on timeout AcquireWriterLock throws
                // ApplicationException, which leaves this method before the flag assignment below.
                _rwl.AcquireWriterLock(CheckExtsTimeInterval);
                try
                {
                    foreach (LocalExtension ext in _extDict.Values)
                    {
                        if ((ext.UseHolidaysForOffHrs || ext.UseHolidaysForAwayHrs) && 
                            (ext.SwitchStatToOutOff || ext.AutoLogOutQueue || ext.AutoDisableOutCalls))
                        {
                            // DateTime.Now, not the date argument, drives the recheck.
                            // checkQStatExtCalls is false, so queue status and external calls
                            // change only through CheckUpAutoOpt.
                            CheckExtStatus(ext, DateTime.Now, false);
                        }
                    }
                }
                finally
                {
                    _rwl.ReleaseWriterLock(); 
                }
            }
            // Also reached when checkExtsAfterLoad is false, which keeps the flag current without
            // any recheck.
            _isTodayHoliday = isHolidayToday; 
        }

        /// <summary>
        /// Arms the one-shot timer for the midnight after dateTime's date, creating the timer on
        /// first use. For today at 22:00 the interval is two hours in milliseconds.
        /// _timerInitDateTime records the date so DayChanged can tell whether the date really
        /// moved.
        /// </summary>
        private void InitHolidayTimer(DateTime dateTime)
        {
            try
            {
                if (_holidayTimer == null)
                {
                    _holidayTimer = new System.Timers.Timer();
                    _holidayTimer.Elapsed += new ElapsedEventHandler(DayChanged);
                    _holidayTimer.AutoReset = false;
                }
                _timerInitDateTime = dateTime.Date;
                double interval = (dateTime.Date.AddDays(1) - DateTime.Now).TotalMilliseconds;
                if (interval == -1) //if interval becomes -1, then set the date time to today as it is not possible to have a timer of -1
                {
                    _timerInitDateTime = DateTime.Today;
                    interval = (DateTime.Today.AddDays(1) - DateTime.Now).TotalMilliseconds;
                }
                LoggerNet.Log.Info(String.Format("Initialize timer at: {0} with interval of: {1}", dateTime, interval));

                // Setting Interval and Enabled starts the countdown afresh from now.
                _holidayTimer.Interval = interval;
                _holidayTimer.Enabled = true;
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while initializing holiday timer");
                LoggerNet.Log.Exception(ex); 
            }
        }

        /// <summary>
        /// Midnight timer handler, also called directly by TimeChanged with null args. If today
        /// still equals the armed date, it only re-arms and rechecks profiles. Otherwise it
        /// recomputes the holiday flag without that method's own recheck, runs the general recheck
        /// once, and re-arms for the new day.
        /// </summary>
        private void DayChanged(object sender, System.Timers.ElapsedEventArgs args)
        {
            try
            {
                DateTime today;
                lock (_lockInitTimer)
                {
                    _holidayTimer.Enabled = false;
                    today = DateTime.Today;
                    if (_timerInitDateTime == today)
                    {
                        InitHolidayTimer(today);
                        CheckUpProfilesOnTimeCh();
                        return;
                    }
                    LoggerNet.Log.Info(String.Format("Day changed at: {0}", DateTime.Now));
                    today = DateTime.Today; 
                    // false here because CheckUpProfilesOnTimeCh on the next line rechecks every
                    // extension with automatic options, holiday users included.
                    CheckHolidayForCurrTime(today, false);
                    CheckUpProfilesOnTimeCh();
                    InitHolidayTimer(today);
                }
                
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while acquiring/releasing the lock");
                LoggerNet.Log.Exception(ex); 
            }
        }

        /// <summary>
        /// Clock-change events that arrive while a delayed handler is pending are dropped. The
        /// first one creates a one-shot timer that runs TimeChanged 500 ms later, so a burst of
        /// events becomes one recheck.
        /// </summary>
        private void TimeChangedHandler_TimeChanged()
        { //Catch it here and make sure that it is not triggered more than once if the user has changed time by more than one minute
            try
            {
                lock (_lockTimeChanged)
                {
                    if (_timeChangedTimer == null)
                    {
                        _timeChangedTimer = new System.Threading.Timer(new TimerCallback(TimeChanged));
                        // An infinite period makes the timer fire once.
                        _timeChangedTimer.Change(500, System.Threading.Timeout.Infinite);
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while handing change time");
                LoggerNet.Log.Exception(ex); 
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread 500 ms after a clock change. It stops the midnight timer,
        /// then either treats the change as a day change through DayChanged or re-arms for today
        /// and rechecks profiles. _lockTimeChanged is taken before _lockInitTimer, and the timer is
        /// disposed and nulled in finally so the next clock change can schedule a new run.
        /// </summary>
        private void TimeChanged(object state)
        {
            try
            {
                lock (_lockTimeChanged)
                {
                    try
                    {
                        lock (_lockInitTimer)
                        {
                            LoggerNet.Log.Info(String.Format("User changed date time at: {0}", DateTime.Now));
                            if (_holidayTimer.Enabled)
                                _holidayTimer.Stop();
                            if (_timerInitDateTime != DateTime.Today)
                                DayChanged(_holidayTimer, null);
                            else
                            {
                                InitHolidayTimer(DateTime.Today);
                                CheckUpProfilesOnTimeCh();
                            }
                        }
                    }
                    finally
                    {
                        _timeChangedTimer.Dispose(); 
                        _timeChangedTimer = null; 
                    }
                }
                
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while handing time change on timer");
                LoggerNet.Log.Exception(ex); 
            }
        }

        /// <summary>
        /// Rechecks every extension that has an out-of-office switch, queue auto-logout or
        /// external-call control against DateTime.Now under the writer lock. Used after midnight
        /// and after clock changes; a writer-lock timeout of one minute throws and is logged here.
        /// </summary>
        private void CheckUpProfilesOnTimeCh()
        {
            try
            {
                LoggerNet.Log.Info(String.Format("Update extensions on time changed at: {0}", DateTime.Now));
                _rwl.AcquireWriterLock(CheckExtsTimeInterval);
                try
                {
                    foreach (LocalExtension ext in _extDict.Values)
                    {
                        if (ext.SwitchStatToOutOff || ext.AutoLogOutQueue || ext.AutoDisableOutCalls)
                        {
                            CheckExtStatus(ext, DateTime.Now, false);
                        }
                    }
                }
                finally
                {
                    _rwl.ReleaseWriterLock(); 
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred when updating profiles on time change");
                LoggerNet.Log.Exception(ex); 
            }
        }
        #endregion

        /// <summary>
        /// Creates the instance on first read and returns the same one afterwards.
        /// </summary>
        internal static ExtensionScheduler Root
        {
            get
            {
                if (stRoot == null)
                {
                    stRoot = new ExtensionScheduler();
                }
                return stRoot;
            }
        }

        private ExtensionScheduler()
        {
        }

        /// <summary>
        /// Subscribes to the phone system's update, insert and delete events, loads holidays, reads
        /// the first tenant's office hours and registers each extension with a status check, all
        /// under _stopEvents. It then starts the poll timer. An exception is logged, and because
        /// the timer setup follows in the same try block, the timer is then not started.
        /// </summary>
        public void Start()
        {
            try
            {
                PhoneSystem ps = PhoneSystem.Root;
                // Only the first tenant is read, here and in every other tenant lookup in this
                // class.
                Tenant currTent = PhoneSystem.Root.GetTenants()[0];
                Extension[] extArr = currTent.GetExtensions(); ;
                DateTime currentTime = DateTime.Now; 
                lock (_stopEvents)
                {
                    ps.Updated += new NotificationEventHandler(this.ps_Updated);
                    ps.Inserted += new NotificationEventHandler(this.ps_Inserted);
                    ps.Deleted += new NotificationEventHandler(this.ps_Deleted);
                    InitHolidays();
                    // Must come before AddExtensionItem, which assigns this dictionary to
                    // extensions that use global hours.
                    _globalOfficeHours = this.GetHoursRangeLocal(currTent.OfficeHoursRanges);
                    foreach (Extension ext in extArr)
                    {
                        AddExtensionItem(ext, currentTime); 
                    }
                }
                _timer.Elapsed += new ElapsedEventHandler(this.timeElapsed);
                _timer.Interval = TimerInterval;
                _timer.AutoReset = true;
                _timer.Enabled = true;
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("{0} : {1} \r\n {2}", "The following error appeared while starting extension sheduler" , ex.Message, ex.StackTrace)); 
            }
        }
        
        /// <summary>
        /// Builds the LocalExtension for ext and registers it. When the office-hours property
        /// exists, rule 0 of the CustomHours profile supplies its own office ranges and rule 1 its
        /// away ranges, each indexed in _allHoursDict only when the matching flag is set.
        /// Global-hours users get the tenant ranges and always honour holidays. The entry is then
        /// stored, its status checked with queue and external-call correction enabled, and its
        /// deflect state updated.
        /// </summary>
        private void AddExtensionItem(Extension ext, DateTime currentTime)
        {
            LocalExtension localExt; 
            DNProperty prop = ext.GetPropertyByName(OfficeHoursProp);
            if (prop != null)
            {
                localExt = new LocalExtension(prop.Value);
                FwdProfile currentProf = this.GetProfileByName("CustomHours", ext);
                // Both rules are read by index, so a profile with fewer than two rules leaves both
                // ranges unset.
                if (currentProf != null && currentProf.ForwardingRules.Length > 1)
                {
                    if (currentProf.ForwardingRules[0].HoursRanges.Length > 0)
                    {
                        // OffHourRange is assigned even when global hours are used, but it is
                        // indexed only for own hours and is replaced below in the global case.
                        localExt.OffHourRange = this.GetHoursRangeLocal(currentProf.ForwardingRules[0].HoursRanges);
                        if (!localExt.UseGlobalOffHours)
                        {
                            
                            AddLocalExtToGlobalDict(localExt.OffHourRange, localExt);
                            // A HolidaysException condition on the rule means these ranges do not
                            // apply on holidays.
                            localExt.UseHolidaysForOffHrs = currentProf.ForwardingRules[0].Conditions.Hours.Type == RuleHoursType.HolidaysException; 
                        }
                    }
                    if (currentProf.ForwardingRules[1].HoursRanges.Length > 0)
                    {
                        localExt.AwayOffHours = this.GetHoursRangeLocal(currentProf.ForwardingRules[1].HoursRanges);
                        if (localExt.SetStatToAway)
                        {
                            AddLocalExtToGlobalDict(localExt.AwayOffHours, localExt);

                            localExt.UseHolidaysForAwayHrs = currentProf.ForwardingRules[1].Conditions.Hours.Type == RuleHoursType.HolidaysException; 
                        }
                            
                    }
                }
                
            }
            else
                localExt = new LocalExtension();
            // Global hours always honour holidays, whatever any rule condition says.
            if (localExt.UseGlobalOffHours)
            {
                localExt.UseHolidaysForOffHrs = true; 
                localExt.OffHourRange = _globalOfficeHours;
                AddLocalExtToGlobalDict(_globalOfficeHours, localExt);
            }

            localExt.SysExt = ext;
            // An empty name stands for no current profile, so CheckProfileChanges treats the first
            // real profile as a change.
            if (ext.CurrentProfile != null)
                localExt.CurrentProfileName = ext.CurrentProfile.Name;
            else
                localExt.CurrentProfileName = String.Empty;

            this._extDict[ext] = localExt;
            CheckExtStatus(localExt, currentTime, true); 
            localExt.CheckAndUpdateDeflect(ext, currentTime);
        }

        /// <summary>
        /// Brings one extension's profile, queue status and external-call setting into line with
        /// currentTime and returns whether it saved. Away hours take precedence over office hours,
        /// which take precedence over the outside case. Changes are collected in saveExt so Save
        /// runs at most once here, after the pre-idle property has been cleared when that applies.
        /// </summary>
        private bool CheckExtStatus(LocalExtension localExt, DateTime currentTime, bool checkQStatExtCalls)
        {
            bool saveExt = false;
            bool useIdleProf = false;
            bool hasIdleQueStatus = false;
            bool isInOfOfHours = false;
            try
            {

                Dictionary<DayOfWeek, List<HourRangeLocal>> offHoursDict;
                // Office ranges are evaluated only for extensions with an automatic option;
                // otherwise isInOfOfHours stays false.
                if (localExt.SwitchStatToOutOff || localExt.AutoLogOutQueue || localExt.AutoDisableOutCalls)
                {
                    if (localExt.UseGlobalOffHours)
                    {
                        offHoursDict = _globalOfficeHours;
                    }
                    else
                        offHoursDict = localExt.OffHourRange;

                    // A weekday with no ranges leaves isInOfOfHours false, so the whole day counts
                    // as outside office hours. Example: a Monday range of 09:00–17:01 and a Monday
                    // 12:30 check give true, unless today is a holiday and the extension honours
                    // holidays.
                    if (offHoursDict.ContainsKey(currentTime.DayOfWeek))
                    {
                        if (localExt.UseHolidaysForOffHrs && _isTodayHoliday)
                            isInOfOfHours = false; 
                        else
                            isInOfOfHours = ISInOffice(offHoursDict[currentTime.DayOfWeek], currentTime);
                    }
                }

                bool isInAwayHour = false; 
                bool IsIdleProfChanged = true;
                // Away ranges count only when SetStatToAway is on and ranges exist for today's
                // weekday.
                if (localExt.SetStatToAway && localExt.AwayOffHours != null && localExt.AwayOffHours.ContainsKey(currentTime.DayOfWeek))
                {
                    if (localExt.UseHolidaysForAwayHrs && _isTodayHoliday)
                        isInAwayHour = false; 
                    else
                        isInAwayHour = ISInOffice(localExt.AwayOffHours[currentTime.DayOfWeek], currentTime);
                }
                // The out values are used after the try block for the idle cleanup; the handlers
                // look up the same effective profile again themselves.
                GetProfileBeforeIdle(localExt.SysExt, out useIdleProf, out hasIdleQueStatus);

                if (isInAwayHour)
                {
                    HandleAwayTime(localExt, ref saveExt);
                    // Clearing IsIdleProfChanged stops the automatic-option pass below from
                    // overriding the Away handling.
                    IsIdleProfChanged = false;
                }
                else if (isInOfOfHours)
                {
                    HandleInOffTime(localExt, ref saveExt);
                }
                else
                {
                    // Outside office hours, a profile change is made only when the out-of-office
                    // switch is on, or when SetStatToAway is on and the effective profile is Away.
                    if (localExt.SwitchStatToOutOff || (localExt.SetStatToAway &&           (this.GetProfileBeforeIdle(localExt.SysExt)).Name.Equals("Away")))
                    {
                        HandleOutOffTime(localExt, ref saveExt);
                    }
                    if(checkQStatExtCalls)
                    {
                        // IsIdleProfChanged is still true in this branch and isInOfOfHours is
                        // false, so false is passed: the queue is logged out and external calls
                        // are blocked wherever those options are on.
                        if (CheckUpQueueStatExtCalls(localExt, false, IsIdleProfChanged ? isInOfOfHours : isInAwayHour) && !saveExt)
                            saveExt = true; // If changed already - save will already be called with false -> join here 
                    }
                }
                if (!saveExt)
                {
                    if (IsIdleProfChanged) //Otherwise it applies to the custom profiles having deflect for out of office hours / for away is on
                    {
                        // With the switch on, profile handling is left to the handlers above.
                        // Otherwise the options alone follow the office ranges: inside gives
                        // Available with external calls allowed, and outside gives LoggedOut with
                        // them blocked.
                        if (!localExt.SwitchStatToOutOff)
                        {
                            if (localExt.AutoLogOutQueue || localExt.AutoDisableOutCalls)
                            {
                                QueueStatusType newQueueStatus = (isInOfOfHours ? QueueStatusType.Available : QueueStatusType.LoggedOut);
                                LoggerNet.Log.Info(String.Format("Changing queue status for extension: {0} from: {1} to: {2}", localExt.SysExt.Number, localExt.SysExt.QueueStatus, newQueueStatus));
                                CheckUpAutoOpt(localExt, newQueueStatus, isInOfOfHours, ref saveExt);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error appeared while updating the status for extension: {0}", localExt.SysExt != null ? localExt.SysExt.Number : String.Empty));
                LoggerNet.Log.Error(String.Format("Error: {0} \r\n Stack Trace: {1}", ex.Message, ex.StackTrace));
            }
            // When the pre-idle property exists, it is deleted once this check saved a change, or
            // when auto-logout is on, the property recorded a queue status and the queue is logged
            // out. CurrentProfIsIdle then stops CheckProfileChanges from recording the profile
            // held before Away, and that method clears the flag.
            if (useIdleProf)
            {
                if (saveExt || ((localExt.AutoLogOutQueue && hasIdleQueStatus) && localExt.SysExt.QueueStatus == QueueStatusType.LoggedOut))
                {
                    localExt.CurrentProfIsIdle = true;
                    ClearIdleProfile(localExt.SysExt); 
                }
            }
            if (saveExt)
                localExt.SysExt.Save();
            return saveExt; 
        }

        /// <summary>
        /// Handles the inside-away-hours case. Available or Custom 1, or no profile at all, is
        /// switched to Away with the queue logged out and external calls blocked. An extension
        /// already in Away only gets the options enforced, and any other profile is left alone.
        /// </summary>
        private void HandleAwayTime(LocalExtension localExt, ref bool saveExt)
        {
            FwdProfile idleProf = this.GetProfileBeforeIdle(localExt.SysExt);
            // When the extension is on Available or Custom 1, it is switched to Away and the
            // previous profile is stored, so it can be restored when the away hours end.
            if (idleProf == null || NameInCollection(idleProf.Name, "Available", "Custom 1"))
            {
                if(idleProf != null)
                    _prevCurProfile[localExt.SysExt.GetHashCode()] = idleProf.Name;
                localExt.SysExt.CurrentProfile = GetProfileByName("Away", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt); 
                // saveExt is forced because the profile itself changed, even when CheckUpAutoOpt
                // changed nothing.
                saveExt = true;
            }
            else if (idleProf.Name.Equals("Away"))
            {
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt); 
            }
            
        }

        /// <summary>
        /// Handles the inside-office-hours case. Out of office, or Away with no remembered profile
        /// or a remembered Available, goes to Available; Custom 2, or Away remembered from Custom
        /// 1, goes to Custom 1; both set the queue Available and allow external calls. Available or
        /// Custom 1 only get the options enforced, and any other profile is left alone.
        /// </summary>
        private void HandleInOffTime(LocalExtension localExt, ref bool saveExt)
        {
            // This method keys _prevCurProfile by the SysExt hash, as HandleAwayTime,
            // CheckProfileChanges and the timer path do.
            Int32 hashKey = localExt.SysExt.GetHashCode(); 
            FwdProfile idleProf = GetProfileBeforeIdle(localExt.SysExt); 
            if (idleProf == null || (idleProf.Name.Equals("Out of office") 
                || (idleProf.Name.Equals("Away") && (!_prevCurProfile.ContainsKey(hashKey) || _prevCurProfile[hashKey].Equals("Available")))))
            {
                // The remembered entry is removed once the return from Away has been made.
                if (idleProf != null && _prevCurProfile.ContainsKey(hashKey))
                    _prevCurProfile.Remove(hashKey); 
                localExt.SysExt.CurrentProfile = GetProfileByName("Available", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.Available, true, ref saveExt); 
                saveExt = true; 
            }
            else if (idleProf == null || (idleProf.Name.Equals("Custom 2")
                    || (idleProf.Name.Equals("Away") && _prevCurProfile.ContainsKey(hashKey) 
                            && _prevCurProfile[hashKey].Equals("Custom 1"))))
            {
                if (idleProf != null && _prevCurProfile.ContainsKey(hashKey))
                    _prevCurProfile.Remove(hashKey); 
                localExt.SysExt.CurrentProfile = GetProfileByName("Custom 1", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.Available, true, ref saveExt);
                saveExt = true; 
            }
            else if(NameInCollection(idleProf.Name, "Available", "Custom 1"))
                 CheckUpAutoOpt(localExt, QueueStatusType.Available, true, ref saveExt);
        }

        /// <summary>
        /// Mirror of HandleInOffTime for outside office hours. Available, or Away remembered from
        /// Available or with nothing remembered, goes to Out of office; Custom 1, or Away
        /// remembered from Custom 1, goes to Custom 2; both log the queue out and block external
        /// calls. Out of office or Custom 2 only get the options enforced, and Away remembered from
        /// any other profile is left as it is.
        /// </summary>
        private void HandleOutOffTime(LocalExtension localExt, ref bool saveExt)
        {
            Int32 hashKey = localExt.SysExt.GetHashCode(); 
            FwdProfile idleProf = GetProfileBeforeIdle(localExt.SysExt); 
            // Example: Away with _prevCurProfile holding Custom 1 fails this test, matches the
            // next one and ends in Custom 2.
            if (idleProf == null || (idleProf.Name.Equals("Available")
                    || (idleProf.Name.Equals("Away") && (!_prevCurProfile.ContainsKey(hashKey) || _prevCurProfile[hashKey].Equals("Available")))))
            {
                if (idleProf != null && _prevCurProfile.ContainsKey(hashKey))
                    _prevCurProfile.Remove(hashKey); 
                localExt.SysExt.CurrentProfile = GetProfileByName("Out of office", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt);
                saveExt = true; 
            }
            else if (idleProf == null || (idleProf.Name.Equals("Custom 1")
                    || (idleProf.Name.Equals("Away") && _prevCurProfile.ContainsKey(hashKey) && _prevCurProfile[hashKey].Equals("Custom 1"))))
            {
                if (idleProf != null && _prevCurProfile.ContainsKey(hashKey))
                    _prevCurProfile.Remove(hashKey); 
                localExt.SysExt.CurrentProfile = GetProfileByName("Custom 2", localExt.SysExt);
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt);
                saveExt = true; 
            }
            else if(NameInCollection(idleProf.Name, "Out of office", "Custom 2"))
                CheckUpAutoOpt(localExt, QueueStatusType.LoggedOut, false, ref saveExt); 
        }

        /// <summary>
        /// Applies whichever of the two automatic options is switched on: the queue status is set
        /// to newQueuStat, and Internal to the opposite of allowExtCalls. saveExt is only ever set
        /// to true, and only when a value actually changes, so callers can chain several calls into
        /// one save.
        /// </summary>
        private void CheckUpAutoOpt(LocalExtension localExt, QueueStatusType newQueuStat, bool allowExtCalls, ref bool saveExt)
        {
            if (localExt.AutoLogOutQueue)
            {
                if (localExt.SysExt.QueueStatus != newQueuStat)
                {
                    LoggerNet.Log.Info(String.Format("Changing queue status for extension: {0} from: {1} to: {2}", localExt.SysExt.Number, localExt.SysExt.QueueStatus, newQueuStat));
                    localExt.SysExt.QueueStatus = newQueuStat;
                    saveExt = true;
                }
            }

            if (localExt.AutoDisableOutCalls)
            {
                // Internal true means external calls are blocked, so allowExtCalls equal to
                // !Internal means there is nothing to change. Example: allowExtCalls true and
                // Internal true give true != false, so Internal becomes false.
                if (allowExtCalls != !localExt.SysExt.Internal)
                {
                    LoggerNet.Log.Info(String.Format("Changing Allow external calls for extension: {0} from: {1} to: {2}", localExt.SysExt.Number, !localExt.SysExt.Internal, allowExtCalls));
                    localExt.SysExt.Internal = !allowExtCalls;
                    saveExt = true;
                }
            }
        }

        /// <summary>
        /// Forces the queue status and external-call setting to the in-office state (Available,
        /// calls allowed) when isInOff is true, or to the out state (LoggedOut, calls blocked) when
        /// false, for whichever options are on. It saves only when saveExt is true, returns true if
        /// anything changed, and returns false after logging any exception.
        /// </summary>
        private bool CheckUpQueueStatExtCalls(LocalExtension localExt, bool saveExt, bool isInOff)
        {
            try
            {
                bool isUpdated = false;
                if (localExt.AutoLogOutQueue)
                {
                    // This matches when the queue is in the opposite state: with isInOff false, a
                    // status of Available gives false == false, so the status is set to LoggedOut.
                    if ((localExt.SysExt.QueueStatus == QueueStatusType.LoggedOut) == isInOff)
                    {
                        QueueStatusType newQueueStat = (isInOff ? QueueStatusType.Available : QueueStatusType.LoggedOut);
                        LoggerNet.Log.Info(String.Format("Changing queue status for extension after profile has been changed: {0} from: {1} to: {2}", localExt.SysExt.Number, localExt.SysExt.QueueStatus, newQueueStat));
                        localExt.SysExt.QueueStatus = newQueueStat; 

                        isUpdated = true;
                    }
                }
                if (localExt.AutoDisableOutCalls)
                {
                    if (localExt.SysExt.Internal == isInOff)
                    {
                        localExt.SysExt.Internal = (isInOff ? false : true);
                        isUpdated = true;
                    }
                }
                if (isUpdated)
                {
                    if(saveExt)
                        localExt.SysExt.Save(); 
                    return true;
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("An error appeared while updating the queue status for extension: {0}", localExt.SysExt != null ? localExt.SysExt.Number : String.Empty));
                LoggerNet.Log.Error(String.Format("Error: {0} \r\n Stack Trace: {1}", ex.Message, ex.StackTrace));
            }
            return false; 
        }

        /// <summary>
        /// True when currentTime falls inside any range, comparing hours and minutes only, with the
        /// start inclusive and the end exclusive. With a range of 09:00–17:01, 17:00 is inside and
        /// 17:01 is not. A range whose end is earlier than its start never matches, and an empty
        /// list gives false.
        /// </summary>
        public static bool ISInOffice(List<HourRangeLocal> hrRangeLst, DateTime currentTime)
        {
            foreach (HourRangeLocal hr in hrRangeLst)
            {
                if ((hr.StratTime.Hour < currentTime.Hour || (hr.StratTime.Hour == currentTime.Hour && hr.StratTime.Minute <= currentTime.Minute)) &&
                    (hr.EndTime.Hour > currentTime.Hour || (hr.EndTime.Hour == currentTime.Hour && hr.EndTime.Minute > currentTime.Minute)))
                    return true;
            }
            return false; 
        }
        
        /// <summary>
        /// Registers localExt under every start and end time of the given ranges, creating a
        /// weekday entry keyed through _timeComparer when one is missing.
        /// </summary>
        private void AddLocalExtToGlobalDict(Dictionary<DayOfWeek, List<HourRangeLocal>> hrRangePerDayDict, LocalExtension localExt)
        {
            foreach (KeyValuePair<DayOfWeek, List<HourRangeLocal>> keyPair in hrRangePerDayDict)
            {
                if (!_allHoursDict.ContainsKey(keyPair.Key))
                    _allHoursDict[keyPair.Key] = new Dictionary<DateTime, List<LocalExtension>>(_timeComparer);
                PopulateDateToExtDict(_allHoursDict[keyPair.Key], localExt, keyPair.Value);
            }
        }
        
        /// <summary>
        /// Adds localExt to the list for each range's start and end time without checking for
        /// duplicates, so the same extension can be listed twice under one time;
        /// RemoveLocalExtFromDict handles that case.
        /// </summary>
        private void PopulateDateToExtDict(Dictionary<DateTime, List<LocalExtension>> timeToExtDict, LocalExtension localExt, List<HourRangeLocal> hrRangeLst)
        {
            foreach (HourRangeLocal hr in hrRangeLst)
            {
                if (!timeToExtDict.ContainsKey(hr.StratTime))
                    timeToExtDict[hr.StratTime] = new List<LocalExtension>();
                timeToExtDict[hr.StratTime].Add(localExt);
                if (!timeToExtDict.ContainsKey(hr.EndTime))
                    timeToExtDict[hr.EndTime] = new List<LocalExtension>();
                timeToExtDict[hr.EndTime].Add(localExt);
            }
        }

        /// <summary>
        /// Poll tick, run on a thread-pool thread by the System.Timers timer. It first applies
        /// queued notifications under the writer lock. If SignalTime then matches a boundary in
        /// _allHoursDict, it updates each listed extension once per minute under the reader lock,
        /// and it clears the handled marker once a tick moves past that minute.
        /// </summary>
        private void timeElapsed(object sender, System.Timers.ElapsedEventArgs args)
        {
            DateTime currentTime = args.SignalTime;
            bool redo = false; 
            if (_notifQueue.Count > 0)
            {
                try
                {
                    // If another thread holds the lock for longer than 2 seconds, this throws
                    // ApplicationException.
                    _rwl.AcquireWriterLock(SemTimeOutNotif);
                    try
                    {
                        HandlePhoneSystemUpdates(currentTime);
                    }
                    finally
                    {
                        _rwl.ReleaseWriterLock();
                    }
                }
                catch (ApplicationException)
                {
                    // redo makes this tick's boundary handling refresh each extension first, since
                    // the queued changes were not applied.
                    redo = true; 
                    LoggerNet.Log.Info("The write lock couldn't be acquired for current time: {0}", currentTime); 
                }
                catch (Exception ex)
                {
                    LoggerNet.Log.Error(String.Format("The following error appeared while handling the updates. Error: {0} \r\n {1}", ex.Message, ex.StackTrace));
                }
            }

            try
            {
                if (_allHoursDict.ContainsKey(currentTime.DayOfWeek))
                {
                    // The lookup goes through _timeComparer, so the tick's full timestamp can
                    // match a stored boundary.
                    if (_allHoursDict[currentTime.DayOfWeek].ContainsKey(currentTime))
                    {
                        try
                        {
                            _rwl.AcquireReaderLock(TimeOutForTimerUpdate);
                            try
                            {
                                // Returning here skips the marker reset below; the finally block
                                // still releases the reader lock.
                                if (TimeHandled(currentTime, false))
                                    return;
                                List<LocalExtension> extensions = this._allHoursDict[currentTime.DayOfWeek][currentTime];
                                foreach (LocalExtension ext in extensions)
                                {
                                    try
                                    {
                                        HandleExtTimerUpdate(ext, currentTime, redo);
                                    }
                                    catch (Exception ex)
                                    {
                                        LoggerNet.Log.Error(String.Format("The following error appeared while handling status changed for extension:{0}, {1} \r\n {2}", ext.SysExt != null ? ext.SysExt.Number : String.Empty,
                                                                    ex.Message, ex.StackTrace));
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
                            LoggerNet.Log.Info("The reader lock couldn't be acquired for current time: {0}", currentTime); 
                        }
                    }
                }
                // If time handled, don't set as the extensions might not get checked 
                if (_timeHandled != DateTime.MaxValue && !_timeComparer.Equals(_timeHandled, currentTime))
                    TimeHandled(currentTime, true);
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("The following error appeared while handling status changed for extensions, {0} \r\n {1}",ex.Message, ex.StackTrace)); 
            }
        }

        /// <summary>
        /// Guards _timeHandled with a 2-second semaphore wait. With setTime false, it returns true
        /// if curentTime equals the recorded minute under _timeComparer, and otherwise records it
        /// and returns false. With setTime true it clears the record. A semaphore timeout returns
        /// false, so the boundary is then processed.
        /// </summary>
        private bool TimeHandled(DateTime curentTime, bool setTime)
        {
            if (_handledExtSemaphore.WaitOne(SemTimeOutNotif, false))
            {
                try
                {
                    if (setTime)
                        _timeHandled = DateTime.MaxValue;
                    else
                    {
                        if (_timeComparer.Equals(_timeHandled, curentTime))
                            return true;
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
        /// Reads USRPROFILEBEFOREIDLE, split on '|': the first part names a profile, and a second
        /// part of "1" sets hasQueStatus. Example: "Custom 1|1" returns the Custom 1 profile with
        /// both outs true. useIdleProfile becomes true once the name has been looked up, even if no
        /// profile has that name. The current profile is returned when the property is missing, the
        /// name is unknown or reading fails.
        /// </summary>
        private FwdProfile GetProfileBeforeIdle(Extension ext, out bool useIdleProfile, out bool hasQueStatus)
        {
            FwdProfile destProf = null;
            useIdleProfile = false;
            hasQueStatus = false; 
            try
            {
                DNProperty idleProf = ext.GetPropertyByName("USRPROFILEBEFOREIDLE");
                if (idleProf != null)
                {
                    string[] parts = idleProf.Value.Split('|');
                    if (parts.Length > 1)
                    {
                        if (parts[1] == "1")
                            hasQueStatus = true;
                    }
                    destProf = GetProfileByName(parts[0], ext);
                    useIdleProfile = true;
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while checking profile before idle"); 
                LoggerNet.Log.Exception(ex); 
            }
            if (destProf == null)
                destProf = ext.CurrentProfile;

            return destProf; 
        }

        /// <summary>
        /// Same lookup without the out values; it falls back to the current profile, which can
        /// itself be null.
        /// </summary>
        private FwdProfile GetProfileBeforeIdle(Extension ext)
        {
            FwdProfile destProf = null;
            try
            {
                DNProperty idleProf = ext.GetPropertyByName("USRPROFILEBEFOREIDLE");
                if (idleProf != null)
                {
                    string[] parts = idleProf.Value.Split('|');
                    destProf = GetProfileByName(parts[0], ext);
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error("An error occurred while checking profile before idle");
                LoggerNet.Log.Exception(ex);
            }
            if (destProf == null)
                destProf = ext.CurrentProfile;

            return destProf;
        }

        /// <summary>
        /// Applies the change due at a boundary minute to one extension. When the switch is on, an
        /// office start turns Out of office into Available and Custom 2 into Custom 1, and an
        /// office end does the reverse; otherwise an away start or end may switch to or from Away.
        /// Queue and external-call options follow the same boundary. Everything is saved once at
        /// the end, and the pre-idle property is removed when it applied.
        /// </summary>
        private void HandleExtTimerUpdate(LocalExtension localExt, DateTime currentTime, bool refreshExt)
        {
            LoggerNet.Log.Trace(String.Format("Handle extension time: {0} \\r\\n for extension: {1} \\r\\n with \r\n                    SwitchStatToOutOff = {2}, AutoLogOutQueue = {3}, SetStatToAway = {4}", 
                currentTime.ToString("HHmm"), localExt.SysExt.Number, localExt.SwitchStatToOutOff, localExt.AutoLogOutQueue, localExt.SetStatToAway)); 
            // Set when this tick could not apply queued notifications, so the extension is
            // reloaded from the phone system first.
            if (refreshExt)
            {
                try
                {
                    LoggerNet.Log.Info(String.Format("Refresh extension: {0} before updating its properties on HandleExtTimerUpdate", localExt.SysExt.Number));
                    localExt.SysExt.Refresh(); 
                }
                catch (Exception ex)
                {
                    LoggerNet.Log.Error("An error occurred while refreshing extension");
                    LoggerNet.Log.Error(ex.Message);
                }
            }
            bool isStartTime = true;
            bool isHourRangeTime = false;
            // When the current minute is not one of the office boundaries, isStartTime stays true
            // and isHourRangeTime stays false.
            if (localExt.UseGlobalOffHours)
            {
                isStartTime = IsStartTime(currentTime, _globalOfficeHours, ref isHourRangeTime);
            }
            else if (localExt.OffHourRange != null)
                isStartTime = IsStartTime(currentTime, localExt.OffHourRange, ref isHourRangeTime);

            bool isIdle;
            bool hasQueStatus;
            bool queStatIdle = false; 
            bool profileChanged = false;
            FwdProfile currentProf = GetProfileBeforeIdle(localExt.SysExt, out isIdle, out hasQueStatus);
            // A stored queue flag with the queue logged out sets Available in memory only. If
            // something is saved below, that value is saved with the rest; otherwise the Refresh
            // at the end discards it.
            if (isIdle)
            {
                if (hasQueStatus && localExt.SysExt.QueueStatus == QueueStatusType.LoggedOut)
                {
                    localExt.SysExt.QueueStatus = QueueStatusType.Available; 
                    queStatIdle = true; 
                }
            }

            //Should not do anything if it is a holiday for this profile
            if (isHourRangeTime && _isTodayHoliday && localExt.UseHolidaysForOffHrs)
                isHourRangeTime = false; // Not applicable on holidays

            bool checkAgain = false; 
            FwdProfile newProfile = null;
            if (localExt.SwitchStatToOutOff)
            {
                // Holiday-excepting ranges are skipped on holidays.
                if (!_isTodayHoliday || !localExt.UseHolidaysForOffHrs)
                {
                    if (isHourRangeTime)
                    {
                        if (isStartTime)
                        {
                            // Only the expected pairs are switched; any other profile, Away
                            // included, is logged and left as it is.
                            if (currentProf == null || currentProf.Name.Equals("Out of office"))
                                newProfile = GetProfileByName("Available", localExt.SysExt);
                            else if (currentProf.Name.Equals("Custom 2"))
                                newProfile = GetProfileByName("Custom 1", localExt.SysExt);
                        }
                        else
                        {
                            if (currentProf == null || currentProf.Name.Equals("Available"))
                                newProfile = GetProfileByName("Out of office", localExt.SysExt);
                            else if (currentProf.Name.Equals("Custom 1"))
                                newProfile = GetProfileByName("Custom 2", localExt.SysExt);
                        }
                        if (newProfile != null && localExt.SwitchStatToOutOff)
                        {
                            LoggerNet.Log.Info(String.Format("Changing status for extension: {0} from: {1} to: {2}", localExt.SysExt.Number, currentProf != null ? currentProf.Name : "", newProfile.Name));
                            localExt.SysExt.CurrentProfile = newProfile;
                            checkAgain = true;
                            profileChanged = true;
                        }
                        else if (newProfile == null && localExt.SwitchStatToOutOff)
                        {
                            LoggerNet.Log.Info("Profile was not updated for the corresponding office hours because the current profile status was not as expected");
                            LoggerNet.Log.Info(String.Format("Current status: {0} while trying to switch to: {1}", currentProf != null ? currentProf.Name : "", isStartTime ? "Out of Office/Custom2" : "Available/Custom1"));
                        }
                        if (localExt.UseDeflectForCurrProf)
                            localExt.UpdateDeflectStatus(isStartTime); //this should be checked even if there hadnt been any change as for example the user might be logged out
                        // Office start means Available with external calls allowed; office end
                        // means LoggedOut with them blocked. These go through checkAgain so they
                        // are saved together with the profile.
                        QueueStatusType newQueStat = (isStartTime ? QueueStatusType.Available : QueueStatusType.LoggedOut);
                        CheckUpAutoOpt(localExt, newQueStat, isStartTime, ref checkAgain);
                    }
                    else
                    {
                        LoggerNet.Log.Trace(String.Format("The current time is not an office hours time: {0}", currentTime, localExt.SysExt != null ? localExt.SysExt.ToString() : "not available")); 
                    }
                }
            }

            // Skipped when the office boundary already changed the profile this minute, so office
            // switches take precedence over away switches at the same time.
            if (localExt.SetStatToAway && localExt.AwayOffHours != null && newProfile == null) // Not applicable if profile already updated
            {
                if (!_isTodayHoliday || !localExt.UseHolidaysForAwayHrs)
                {
                    bool isAwayStart = true;
                    bool isHrRange = false;
                    if (localExt.AwayOffHours != null)
                        isAwayStart = IsStartTime(currentTime, localExt.AwayOffHours, ref isHrRange);
                    if (isHrRange)
                    {
                        int hashKey = localExt.SysExt.GetHashCode();
                        if (isAwayStart)
                        {
                            // The current name is remembered even when it is not one that gets
                            // switched to Away.
                            if (currentProf != null)
                                _prevCurProfile[hashKey] = currentProf.Name; 
                            if (currentProf == null || currentProf.Name.Equals("Available") || currentProf.Name.Equals("Custom 1"))
                                newProfile = GetProfileByName("Away", localExt.SysExt);
                        }
                        else
                        {
                            // At the away end, when the profile is Away, the remembered name picks
                            // the pair: Custom 1 or Custom 2 return to the Custom pair, and
                            // anything else or nothing remembered returns to Available/Out of
                            // office. GetProfileAfterAway then chooses within the pair by whether
                            // now is inside office hours.
                            if (currentProf == null || currentProf.Name.Equals("Away"))
                            {
                                string prevProfName, newProfName; 
                                if (_prevCurProfile.ContainsKey(hashKey))
                                {
                                    string prevProf = _prevCurProfile[hashKey];
                                    if (prevProf.Equals("Custom 1") || prevProf.Equals("Custom 2"))
                                    {
                                        prevProfName = "Custom 1";
                                        newProfName = "Custom 2";
                                    }
                                    else
                                    {
                                        prevProfName = "Available"; 
                                        newProfName = "Out of office"; 
                                    }
                                    _prevCurProfile.Remove(hashKey); 
                                }
                                else
                                {
                                    prevProfName = "Available";
                                    newProfName = "Out of office"; 
                                }
                                newProfile = GetProfileAfterAway(localExt, currentTime, prevProfName, newProfName);
                            }
                        }

                        if (newProfile != null)
                        {
                            LoggerNet.Log.Info(String.Format("Changing status for extension: {0} from: {1} to: {2}", localExt.SysExt.Number, currentProf != null ? currentProf.Name : "", newProfile.Name));
                            localExt.SysExt.CurrentProfile = newProfile;
                            checkAgain = true;
                            profileChanged = true; 
                        }
                        else
                        {
                            LoggerNet.Log.Info("Profile was not updated for away office hours reached because the current profile status was not as expected");
                            LoggerNet.Log.Info(String.Format("Current status: {0} while trying to switch to: {1}", currentProf != null ? currentProf.Name : "", isAwayStart ? "Away" : "Available/Custom1 or Out of Office/Custom2"));
                        }
                        bool isInOff;
                        // At an away start the extension counts as out. At an away end it counts
                        // as in only if IsInOfficeHours agrees, which also rules out holidays and
                        // any away range covering now.
                        if (isAwayStart)
                            isInOff = true;
                        else
                            isInOff = !IsInOfficeHours(localExt);
                        QueueStatusType newQueStat = (isInOff ? QueueStatusType.LoggedOut : QueueStatusType.Available);
                        CheckUpAutoOpt(localExt, newQueStat, !isInOff, ref checkAgain); 
                    }
                    else
                    {
                        LoggerNet.Log.Trace(String.Format("The current time is not an away hours time: {0} for extension: {1}", currentTime, localExt.SysExt != null ? localExt.SysExt.ToString() : "not available"));
                    }
                }
            }
            if (!checkAgain)
            {
                // Extensions without the switch still get the options at an office boundary;
                // isHourRangeTime was already cleared for holiday-excepting ranges on holidays.
                if (isHourRangeTime && !localExt.SwitchStatToOutOff)
                {
                    if (localExt.AutoLogOutQueue || localExt.AutoDisableOutCalls)
                    {
                        QueueStatusType newStatus = isStartTime ? QueueStatusType.Available : QueueStatusType.LoggedOut;
                        LoggerNet.Log.Info(String.Format("Changing queue status for extension: {0} from: {1} to: {2}", localExt.SysExt.Number, localExt.SysExt.QueueStatus, newStatus));
                        CheckUpAutoOpt(localExt, newStatus, isStartTime, ref checkAgain);
                    }
                }
            }
            if (checkAgain)
            {
                localExt.SysExt.Save();
                // The pre-idle property is removed only if the profile changed, or if auto-logout
                // is on and the property recorded a queue status.
                if (isIdle && (profileChanged || (hasQueStatus && localExt.AutoLogOutQueue)))
                {
                    localExt.CurrentProfIsIdle = true;
                    ClearIdleProfile(localExt.SysExt); 
                }
            }
            else if (queStatIdle)
                localExt.SysExt.Refresh(); 
        }

        /// <summary>
        /// Deletes USRPROFILEBEFOREIDLE when it is present; any failure is ignored.
        /// </summary>
        private void ClearIdleProfile(Extension sysExt)
        {
            try
            {
                DNProperty idleProfProp = sysExt.GetPropertyByName("USRPROFILEBEFOREIDLE");
                if (idleProfProp != null)
                    idleProfProp.Delete();
            }
            catch { }
        }

        /// <summary>
        /// Picks avProfName when currentTime is inside one of today's office ranges, global or own,
        /// and outOfProfName when it is not or when today has none. It uses the same
        /// hour-and-minute test as ISInOffice and does not consult the holiday flag.
        /// </summary>
        private FwdProfile GetProfileAfterAway(LocalExtension localExt, DateTime currentTime, string avProfName, string outOfProfName)
        {
            FwdProfile newProfile; 
            // If away office hours have been set to selected days, apply Away on those days, but during the rest of the hours - apply Available / Out Of Office - if not set at all - follow the rule
            List<HourRangeLocal> hrRangeLst;
            if (localExt.UseGlobalOffHours)
                hrRangeLst = _globalOfficeHours.ContainsKey(currentTime.DayOfWeek) ? _globalOfficeHours[currentTime.DayOfWeek] : null;
            else
                hrRangeLst = localExt.OffHourRange.ContainsKey(currentTime.DayOfWeek) ? localExt.OffHourRange[currentTime.DayOfWeek] : null;
            if (hrRangeLst == null)
                newProfile = GetProfileByName(outOfProfName, localExt.SysExt);
            else
            {
                bool isHrRangeTime = false;
                foreach (HourRangeLocal hr in hrRangeLst)
                {
                    if ((hr.StratTime.Hour < currentTime.Hour || (hr.StratTime.Hour == currentTime.Hour && hr.StratTime.Minute <= currentTime.Minute)) &&
                        (hr.EndTime.Hour > currentTime.Hour || (hr.EndTime.Hour == currentTime.Hour && hr.EndTime.Minute > currentTime.Minute)))
                    {
                        isHrRangeTime = true;
                        break;
                    }
                }
                if (isHrRangeTime)
                    newProfile = GetProfileByName(avProfName, localExt.SysExt);
                else
                    newProfile = GetProfileByName(outOfProfName, localExt.SysExt);
            }
            return newProfile; 
        }

        /// <summary>
        /// Looks for a range in today's list that starts or ends at this minute: a start returns
        /// true and an end returns false, each setting isInHrCollection. The first match in list
        /// order wins, so a minute that ends one range and starts another reports whichever range
        /// is listed first. No match returns true and leaves the flag untouched, so callers
        /// initialise it to false.
        /// </summary>
        private bool IsStartTime(DateTime currentTime, Dictionary<DayOfWeek, List<HourRangeLocal>> offHoursDict, ref bool isInHrCollection)
        {
            if (offHoursDict.ContainsKey(currentTime.DayOfWeek))
            {
                foreach (HourRangeLocal hr in offHoursDict[currentTime.DayOfWeek])
                {
                    if (hr.StratTime.Hour == currentTime.Hour && hr.StratTime.Minute == currentTime.Minute)
                    {
                        isInHrCollection = true; 
                        return true;
                    }
                    if (hr.EndTime.Hour == currentTime.Hour && hr.EndTime.Minute == currentTime.Minute)
                    {
                        isInHrCollection = true; 
                        return false;
                    }
                }
            }
            return true; 
        }

        /// <summary>
        /// Case-sensitive exact name match over the extension's profiles; returns null when none
        /// matches.
        /// </summary>
        private FwdProfile GetProfileByName(string profileName, Extension ext)
        {
            foreach (FwdProfile prof in ext.FwdProfiles)
            {
                if (prof.Name.Equals(profileName))
                {
                    return prof;
                }
            }
            return null; 
        }

        /// <summary>
        /// Groups ranges by weekday. Each end time gains one minute so that ISInOffice's exclusive
        /// end still covers the last listed minute: an end of 16:59 is stored as 17:00. An end of
        /// 23:59 is kept as it is, since adding a minute would give 00:00, which the hour and
        /// minute comparisons treat as the start of the day.
        /// </summary>
        private Dictionary<DayOfWeek, List<HourRangeLocal>> GetHoursRangeLocal(HoursRange[] arr)
        {
            Dictionary<DayOfWeek, List<HourRangeLocal>> destDict = new Dictionary<DayOfWeek,List<HourRangeLocal>>();
            for (int i = 0; i < arr.Length; i++)
            {
                HourRangeLocal hour = new HourRangeLocal();
                hour.StratTime = arr[i].StartTime;
                if (arr[i].EndTime.Hour == 23 && arr[i].EndTime.Minute == 59)
                    hour.EndTime = arr[i].EndTime;
                else
                    hour.EndTime = arr[i].EndTime.AddMinutes(1);
                hour.dayOfWeek = arr[i].DayOfWeek;
                if (!destDict.ContainsKey(hour.dayOfWeek))
                    destDict[hour.dayOfWeek] = new List<HourRangeLocal>();
                destDict[hour.dayOfWeek].Add(hour);
            }
            return destDict; 
        }

        /// <summary>
        /// Drains the notification queue, holding the semaphore only while dequeuing and processing
        /// each item outside it. _updatedDns makes only the newest notification per DN count: three
        /// queued updates give a count of 3, the first two decrement it to 2 and 1 and are skipped,
        /// and the third decrements it to 0 and is processed. Draining stops once 4 seconds have
        /// passed since the tick's signal time.
        /// </summary>
        private void HandlePhoneSystemUpdates(DateTime curentTime)
        {
            try
            {
                bool overTime = false; 
                NotifObj nObj = new NotifObj();
                while (_notifQueue.Count > 0)
                {
                    if (overTime)
                        break;
                    // Cleared on each pass so that a failed semaphore wait or a skipped item leads
                    // to no processing.
                    nObj.ObjArgs = null; 
                    if (_messQueueSem.WaitOne(SemTimeOutNotif, false))
                    {
                        try
                        {
                            try
                            {
                                nObj = _notifQueue.Dequeue();
                                if (nObj.ObjArgs.ConfObject is DN)
                                {
                                    try
                                    {
                                        // A DN missing from the counts throws here; the exception
                                        // is ignored and the item is still processed.
                                        if (_updatedDns[nObj.ObjArgs.ConfObject as DN] == 1)
                                            _updatedDns[nObj.ObjArgs.ConfObject as DN]--;
                                        else
                                        {
                                            _updatedDns[nObj.ObjArgs.ConfObject as DN]--;
                                            // continue still runs the finally block, releasing the
                                            // semaphore.
                                            continue;
                                        }
                                    }
                                    catch { }
                                }
                            }
                            catch (Exception ex)
                            {
                                LoggerNet.Log.Error(String.Format("The following error appeared while handling phone system update on semaphore, {0} \r\n {1}", ex.Message, ex.StackTrace)); 
                            }
                        }
                        finally
                        {
                            _messQueueSem.Release();
                            if ((DateTime.Now - curentTime).TotalSeconds > TimeForPhEventsHandl)
                                overTime = true; 
                        }
                    }
                    if (nObj.ObjArgs != null)
                    {
                        // Add and Delete go to their own handlers; every other type, Update
                        // included, goes to HandleUpdateObj.
                        if ((nObj.NotificationType == NotifType.Add && !nObj.ObjArgs.EntityName.Equals("REGISTRATION")))
                            HandleInsertObj(nObj.ObjArgs, curentTime);
                        else if (nObj.NotificationType == NotifType.Delete && !nObj.ObjArgs.EntityName.Equals("REGISTRATION"))
                            HandledeleteObj(nObj.ObjArgs);
                        else
                            HandleUpdateObj(nObj.ObjArgs, curentTime);
                        if ((DateTime.Now - curentTime).TotalSeconds > TimeForPhEventsHandl)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("The following error appeared while handling phone system update, {0} \r\n {1}", ex.Message, ex.StackTrace)); 
            }
        }

        /// <summary>
        /// Only extensions are added; other inserted objects are ignored.
        /// </summary>
        private void HandleInsertObj(NotificationEventArgs evArgs, DateTime currentTime)
        {
            if (evArgs.ConfObject is Extension)
            {
                AddExtensionItem(evArgs.ConfObject as Extension, currentTime); 
            }
        }

        /// <summary>
        /// An update for a known extension goes through CheckUpdateLocalExtension. When that
        /// reports no schedule change, the entry is re-keyed with the notification's Extension
        /// object so SysExt points at the newest copy. An unknown extension is added as new, and a
        /// Parameter update triggers the global office-hours check.
        /// </summary>
        private void HandleUpdateObj(NotificationEventArgs evArgs, DateTime currentTime)
        {
            if (evArgs.ConfObject is Extension)
            {
                Extension ext = evArgs.ConfObject as Extension;
                if (this._extDict.ContainsKey(ext))
                {
                    bool saveExt = false; 
                    LocalExtension localExt = this._extDict[ext];
                    if (!evArgs.EntityName.Equals("REGISTRATION"))
                        saveExt = CheckUpdateLocalExtension(localExt, ext, currentTime);
                    if (!saveExt)
                    {
                        // Removed and re-added so that the stored key also becomes the new object.
                        this._extDict.Remove(ext);
                        localExt.SysExt = ext;
                        this._extDict[ext] = localExt;
                    }
                }
                else //Has been inserted and then updated
                {
                    AddExtensionItem(ext, DateTime.Now);
                }
            }
            else if (evArgs.ConfObject is Parameter)
            {
                CheckAndUpdateGlobalOffHours(currentTime);
            }
        }

        /// <summary>
        /// Reloads holidays first, rechecking extensions if today's state flips, then rebuilds the
        /// global ranges only when the tenant's ranges differ from the cache. Each global-hours
        /// extension is moved from the old boundaries to the new ones in _allHoursDict, pointed at
        /// the new dictionary and rechecked, with its deflect state updated.
        /// </summary>
        private void CheckAndUpdateGlobalOffHours(DateTime currentTime)
        {
            Tenant firstTent = PhoneSystem.Root.GetTenants()[0];
            CheckUpHolidays(true);
            if (!HoursRangeEqual(firstTent.OfficeHoursRanges, _globalOfficeHours))
            {
                // The old dictionary is kept so RemoveHours can find the boundaries to drop.
                Dictionary<DayOfWeek, List<HourRangeLocal>> oldGlobalOffice = _globalOfficeHours;
                _globalOfficeHours = this.GetHoursRangeLocal(firstTent.OfficeHoursRanges);
                foreach (LocalExtension localExt in this._extDict.Values)
                {
                    if (localExt.UseGlobalOffHours)
                    {
                        RemoveHours(oldGlobalOffice, localExt, localExt.SysExt);
                        AddLocalExtToGlobalDict(_globalOfficeHours, localExt);
                        localExt.OffHourRange = _globalOfficeHours;
                        if (localExt.SwitchStatToOutOff || localExt.AutoLogOutQueue || localExt.AutoDisableOutCalls)
                        {
                            CheckExtStatus(localExt, currentTime, false);
                            if (localExt.UseDeflectForCurrProf)
                                localExt.CheckAndUpdateDeflect(localExt.SysExt, currentTime);
                        }
                        else if (localExt.UseDeflectForCurrProf && localExt.HasExterOutOffRule)
                            localExt.CheckAndUpdateDeflect(localExt.SysExt, currentTime); 
                    }
                }
            }
        }

        /// <summary>
        /// Reconciles a cached extension with an updated one and returns true when its schedule or
        /// holiday handling changed, in which case its status is rechecked. A change to auto-logout
        /// or external-call control alone updates the flags without a recheck. The profile-change
        /// check runs first, and deflect is always updated at the end.
        /// </summary>
        private bool CheckUpdateLocalExtension(LocalExtension localExt, Extension sysExt, DateTime currentTime)
        {
            bool respUpdated = false, saveExt = false;

            // A changed profile makes saveExt true, which later enables queue and external-call
            // correction in CheckExtStatus.
            saveExt = CheckProfileChanges(sysExt, localExt); 
            DNProperty prop = sysExt.GetPropertyByName(OfficeHoursProp);
            if (prop != null)
            {
                FwdProfile profToUse = null;
                bool useGlobOfOfc = false, isEn = false, queAu = false, awayHour = false, inOffDetec = false;
                // The flags come back in this order: global hours, out-of-office switch, queue
                // auto-logout, external-call control, away hours.
                LocalExtension.GetCheckState(prop.Value, ref useGlobOfOfc, ref isEn, ref queAu, ref inOffDetec, ref awayHour);
                // Turning away hours off drops their boundaries; turning them on reads rule 1 of
                // CustomHours.
                if (awayHour != localExt.SetStatToAway)
                {
                    respUpdated = true;
                    if (localExt.SetStatToAway)
                    {
                        if (localExt.AwayOffHours != null)
                            RemoveHours(localExt.AwayOffHours, localExt, sysExt);
                        localExt.UseHolidaysForAwayHrs = false; 
                    }
                    else
                    {
                        profToUse = this.GetProfileByName("CustomHours", sysExt);
                        if (profToUse != null && profToUse.ForwardingRules.Length > 1)
                        {
                            if (profToUse.ForwardingRules[1].HoursRanges.Length > 0)
                            {
                                localExt.AwayOffHours = this.GetHoursRangeLocal(profToUse.ForwardingRules[1].HoursRanges);
                                AddLocalExtToGlobalDict(localExt.AwayOffHours, localExt);
                            }
                            localExt.UseHolidaysForAwayHrs = profToUse.ForwardingRules[1].Conditions.Hours.Type == RuleHoursType.HolidaysException; 
                        }
                    }
                    localExt.SetStatToAway = awayHour;
                }
                else if (awayHour)
                {
                    profToUse = this.GetProfileByName("CustomHours", sysExt);
                    // With away hours still on, the ranges are rebuilt when none are cached or
                    // rule 1 now differs; otherwise only the holiday condition is compared.
                    if (localExt.AwayOffHours == null || (profToUse != null && profToUse.ForwardingRules.Length > 1 &&
                        !HoursRangeEqual(profToUse.ForwardingRules[1].HoursRanges, localExt.AwayOffHours)))
                    {
                        respUpdated = true;
                        if (localExt.AwayOffHours != null)
                            RemoveHours(localExt.AwayOffHours, localExt, sysExt);
                        if (profToUse != null && profToUse.ForwardingRules.Length > 1)
                        {
                            localExt.AwayOffHours = this.GetHoursRangeLocal(profToUse.ForwardingRules[1].HoursRanges);
                            AddLocalExtToGlobalDict(localExt.AwayOffHours, localExt);
                            localExt.UseHolidaysForAwayHrs = profToUse.ForwardingRules[1].Conditions.Hours.Type == RuleHoursType.HolidaysException; 
                        }
                    } 
                    else if (profToUse != null && profToUse.ForwardingRules.Length > 1 && localExt.UseHolidaysForAwayHrs != (profToUse.ForwardingRules[1].Conditions.Hours.Type == RuleHoursType.HolidaysException))
                    {
                        respUpdated = true;
                        localExt.UseHolidaysForAwayHrs = profToUse.ForwardingRules[1].Conditions.Hours.Type == RuleHoursType.HolidaysException; 
                    }
                }

                // Switching from global to own hours drops the global boundaries and indexes rule
                // 0. The reverse drops the own boundaries and indexes the tenant ranges, which
                // always honour holidays.
                if (useGlobOfOfc != localExt.UseGlobalOffHours)
                {
                    respUpdated = true;
                    if (localExt.UseGlobalOffHours)
                    {
                        RemoveHours(this._globalOfficeHours, localExt, sysExt);
                        if(profToUse == null)
                            profToUse = this.GetProfileByName("CustomHours", sysExt);
                        if (profToUse != null && profToUse.ForwardingRules.Length > 1)
                        {
                            if (profToUse.ForwardingRules[0].HoursRanges.Length > 0)
                            {
                                localExt.OffHourRange = this.GetHoursRangeLocal(profToUse.ForwardingRules[0].HoursRanges);
                                AddLocalExtToGlobalDict(localExt.OffHourRange, localExt);
                            }
                            localExt.UseHolidaysForOffHrs = profToUse.ForwardingRules[0].Conditions.Hours.Type == RuleHoursType.HolidaysException;
                        }
                    }
                    else
                    {
                        if (localExt.OffHourRange != null)
                            RemoveHours(localExt.OffHourRange, localExt, sysExt);
                        AddLocalExtToGlobalDict(this._globalOfficeHours, localExt);
                        localExt.OffHourRange = this._globalOfficeHours; 
                        localExt.UseHolidaysForOffHrs = true; 
                    }
                    localExt.UseGlobalOffHours = useGlobOfOfc;
                }
                else if(!useGlobOfOfc)
                {
                    if(profToUse == null)
                        profToUse = this.GetProfileByName("CustomHours", sysExt);
                    if (localExt.OffHourRange == null || (profToUse != null && profToUse.ForwardingRules.Length > 1 && 
                        !HoursRangeEqual(profToUse.ForwardingRules[0].HoursRanges, localExt.OffHourRange)))
                    {
                        respUpdated = true;
                        if (localExt.OffHourRange != null)
                            RemoveHours(localExt.OffHourRange, localExt, sysExt);
                        if (profToUse != null && profToUse.ForwardingRules.Length > 1)
                        {
                            localExt.OffHourRange = this.GetHoursRangeLocal(profToUse.ForwardingRules[0].HoursRanges);
                            AddLocalExtToGlobalDict(localExt.OffHourRange, localExt);
                            localExt.UseHolidaysForOffHrs = profToUse.ForwardingRules[0].Conditions.Hours.Type == RuleHoursType.HolidaysException; 
                        }
                    }
                    else if (profToUse != null && profToUse.ForwardingRules.Length > 1 && (profToUse.ForwardingRules[0].Conditions.Hours.Type == RuleHoursType.HolidaysException) != localExt.UseHolidaysForOffHrs)
                    {
                        respUpdated = true;
                        localExt.UseHolidaysForOffHrs = profToUse.ForwardingRules[0].Conditions.Hours.Type == RuleHoursType.HolidaysException; 
                    }
                }
                // A change of the out-of-office switch alone also counts as a schedule change; it
                // is stored below together with the other flags.
                if (!respUpdated && localExt.SwitchStatToOutOff != isEn)
                {
                    respUpdated = true;
                }
                if(localExt.AutoLogOutQueue != queAu)
                {
                    saveExt = true;
                    localExt.AutoLogOutQueue = queAu; 
                }
                if (localExt.AutoDisableOutCalls != inOffDetec)
                {
                    localExt.AutoDisableOutCalls = inOffDetec;
                    saveExt = true; 
                }

                if (respUpdated)
                {
                    localExt.SwitchStatToOutOff = isEn;
                    localExt.SysExt = sysExt;
                    this._extDict.Remove(sysExt);
                    this._extDict[sysExt] = localExt;
                    // A recheck is needed only when some automatic feature is on.
                    if (awayHour || (isEn || queAu || inOffDetec))
                        CheckExtStatus(localExt, currentTime, saveExt);
                }
                else if (saveExt)
                    localExt.SysExt = sysExt;  
            }
            localExt.CheckAndUpdateDeflect(sysExt, currentTime);
            return respUpdated;
        }

        /// <summary>
        /// True only when now is inside today's office ranges, today is not a holiday for an
        /// extension that honours holidays, and now is not inside an active away range. It reads
        /// DateTime.Now rather than taking a time argument.
        /// </summary>
        private bool IsInOfficeHours(LocalExtension localExt)
        {
            if (localExt.UseHolidaysForOffHrs && _isTodayHoliday)
                return false;
            Dictionary<DayOfWeek, List<HourRangeLocal>> offHoursDict;
            DateTime currentTime = DateTime.Now;
            if (localExt.UseGlobalOffHours)
            {
                offHoursDict = _globalOfficeHours;
            }
            else
                offHoursDict = localExt.OffHourRange;
            if(offHoursDict.ContainsKey(currentTime.DayOfWeek))
            {
                if (!ISInOffice(offHoursDict[currentTime.DayOfWeek], currentTime))
                    return false;
            }
            else
                return false;
            if(localExt.SetStatToAway && localExt.AwayOffHours != null && localExt.AwayOffHours.ContainsKey(currentTime.DayOfWeek))
            {
                if (ISInOffice(localExt.AwayOffHours[currentTime.DayOfWeek], currentTime))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// When the system's current profile differs from the cached name, records the change and
        /// copies that profile's settings onto the extension. A switch to Away that the idle
        /// cleanup did not make remembers the previous name for the restore at away end. The
        /// profile's ring-my-mobile value goes to the general RING_MY_MOBILE property, and
        /// Available and Custom 1 also apply their stored no-answer timeout and busy detection.
        /// Returns true when the profile changed.
        /// </summary>
        private bool CheckProfileChanges(Extension sysExt, LocalExtension localExt)
        {
            bool saveExt = false;
            try
            {
                if (sysExt.CurrentProfile != null && !sysExt.CurrentProfile.Name.Equals(localExt.CurrentProfileName))
                {
                    saveExt = true;
                    if (sysExt.CurrentProfile.Name.Equals("Away") && !localExt.CurrentProfIsIdle)
                        _prevCurProfile[sysExt.GetHashCode()] = localExt.CurrentProfileName; 
                    if (localExt.CurrentProfIsIdle)
                        localExt.CurrentProfIsIdle = false; 

                    localExt.CurrentProfileName = sysExt.CurrentProfile.Name;
                    DNProperty ringMyMobProf = null, timeOutProp = null, busyDetectProp = null;
                    switch (sysExt.CurrentProfile.Name)
                    {
                        case "Available":

                            ringMyMobProf = sysExt.GetPropertyByName("RING_MY_MOBILE_AV");
                            timeOutProp = sysExt.GetPropertyByName("EXTAVAILABLETIMEOUT");
                            busyDetectProp = sysExt.GetPropertyByName("EXTAVBUSYDETECT");
                            break;
                        case "Away":
                            ringMyMobProf = sysExt.GetPropertyByName("RING_MY_MOBILE_AWAY");
                            break;
                        case "Out of office":
                            ringMyMobProf = sysExt.GetPropertyByName("RING_MY_MOBILE_OUTOFF");
                            break;
                        case "Custom 1":
                            ringMyMobProf = sysExt.GetPropertyByName("RING_MY_MOBILE_CUST1");
                            timeOutProp = sysExt.GetPropertyByName("EXTCUSTOM1TIMEOUT");
                            busyDetectProp = sysExt.GetPropertyByName("EXTCUSTOM1BUSYDETECT");
                            break;
                        case "Custom 2":
                            ringMyMobProf = sysExt.GetPropertyByName("RING_MY_MOBILE_CUST2");
                            break;
                    }
                    if (ringMyMobProf != null)
                    {
                        DNProperty RMMGeneral = sysExt.GetPropertyByName("RING_MY_MOBILE");
                        // Written only when the general property is missing or differs, so an
                        // unchanged value causes no write.
                        if (RMMGeneral == null || RMMGeneral.Value != ringMyMobProf.Value)
                            CreateOrUpdateProp(sysExt, ringMyMobProf.Value, "RING_MY_MOBILE", "Ring my mobile dn property option", false);
                    }

                    bool hasUpdatedProp = false;
                    if (timeOutProp != null) // If the main field for customize the time out has been set - set the no answer timeout
                    {
                        // Compared as text with the current timeout, so an unchanged value causes
                        // no save.
                        if (timeOutProp.Value != sysExt.NoAnswerTimeout.ToString())
                        {
                            sysExt.NoAnswerTimeout = LocalExtension.StringToInt(timeOutProp.Value);
                            hasUpdatedProp = true;
                        }
                    }
                    if (busyDetectProp != null)
                    {
                        // A stored "1" means busy detection disabled; the setting is changed only
                        // when it disagrees with that.
                        if (busyDetectProp.Value.Equals("1") != (sysExt.BusyDetection == BusyDetectionType.Disabled))
                        {
                            sysExt.BusyDetection = (busyDetectProp.Value.Equals("1") ? BusyDetectionType.Disabled : BusyDetectionType.Enabled);
                            hasUpdatedProp = true;
                        }
                    }
                    if (hasUpdatedProp)
                    {
                        sysExt.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("The following error appeared while updating the ring my mobile option for extension: {0} \r\n Error: {1} \r\n {2}", sysExt != null ? sysExt.Number : String.Empty, ex.Message, ex.StackTrace));
            }
            return saveExt; 
        }

        /// <summary>
        /// Ordinal, case-sensitive membership test.
        /// </summary>
        private static bool NameInCollection(string name, params string[] collection)
        {
            foreach (string str in collection)
            {
                if (str.Equals(name))
                    return true;
            }
            return false; 
        }

        /// <summary>
        /// Compares new ranges with a cached per-weekday dictionary by hour and minute, applying
        /// GetHoursRangeLocal's one-minute end adjustment to the new side first. The counts must
        /// agree, and then each new range needs some equal cached range on its weekday; the
        /// matching is not one-to-one.
        /// </summary>
        private bool HoursRangeEqual(HoursRange[] updatedHrRangeArr, Dictionary<DayOfWeek, List<HourRangeLocal>> oldHourRange)
        {
            int arrCount = 0;
            foreach (KeyValuePair<DayOfWeek, List<HourRangeLocal>> keyValue in oldHourRange)
            {
                arrCount += keyValue.Value.Count;
            }
            if (arrCount != updatedHrRangeArr.Length)
                return false;

            foreach (HoursRange hr in updatedHrRangeArr)
            {
                DateTime endTimeRounded = hr.EndTime.Hour == 23 && hr.EndTime.Minute == 59 ? hr.EndTime : hr.EndTime.AddMinutes(1); 
                if (!oldHourRange.ContainsKey(hr.DayOfWeek))
                    return false;
                bool isHrEqual = false; 
                foreach (HourRangeLocal oldHrLoc in oldHourRange[hr.DayOfWeek])
                {
                    if (oldHrLoc.dayOfWeek == hr.DayOfWeek)
                    {
                        if (oldHrLoc.StratTime.Hour == hr.StartTime.Hour &&
                            oldHrLoc.StratTime.Minute == hr.StartTime.Minute &&
                            oldHrLoc.EndTime.Hour == endTimeRounded.Hour &&
                            oldHrLoc.EndTime.Minute == endTimeRounded.Minute)
                        {
                            isHrEqual = true; 
                            break;
                        }
                    }

                }
                if (!isHrEqual)
                    return false;

            }
            return true; 
        }



        /// <summary>
        /// For a deleted DN, removes its office boundaries (global or own) and its active away
        /// boundaries from the index, then drops its entry.
        /// </summary>
        private void HandledeleteObj(NotificationEventArgs evArgs)
        {
            if (evArgs.ConfObject is DN)
            {
                DN delDn = evArgs.ConfObject as DN;
                if (this._extDict.ContainsKey(delDn))
                {
                    LocalExtension localEx = this._extDict[delDn];
                    if (localEx.UseGlobalOffHours)
                        RemoveHours(_globalOfficeHours, localEx, delDn);
                    else if (localEx.OffHourRange != null)
                        RemoveHours(localEx.OffHourRange, localEx, delDn);
                    if (localEx.SetStatToAway && localEx.AwayOffHours != null)
                        RemoveHours(localEx.AwayOffHours, localEx, delDn); 
                    this._extDict.Remove(delDn);
                }
            }
        }

        /// <summary>
        /// Removes the extension from the start and end lists of each given range, and drops a
        /// weekday from the index once it has no times left.
        /// </summary>
        private void RemoveHours(Dictionary<DayOfWeek, List<HourRangeLocal>> hoursToBeRemoved, LocalExtension extToBeRem, DN sysDn)
        {
            foreach (KeyValuePair<DayOfWeek, List<HourRangeLocal>> keyVal in hoursToBeRemoved)
            {
                if (this._allHoursDict.ContainsKey(keyVal.Key))
                {
                    Dictionary<DateTime, List<LocalExtension>> timeToExtDict = this._allHoursDict[keyVal.Key];
                    foreach (HourRangeLocal hrr in keyVal.Value)
                    {
                        RemoveLocalExtFromDict(timeToExtDict, hrr.StratTime, extToBeRem, sysDn);
                        RemoveLocalExtFromDict(timeToExtDict, hrr.EndTime, extToBeRem, sysDn);
                    }
                    if (timeToExtDict.Count == 0)
                        _allHoursDict.Remove(keyVal.Key); 
                }
            }
        }
        
        /// <summary>
        /// Removes one entry equal to extToBeRem, or, if there is none, every entry whose SysExt is
        /// sysDn. If the extension is still present afterwards, the DN-based removal runs as well.
        /// A time left with no extensions is removed from the day.
        /// </summary>
        private void RemoveLocalExtFromDict(Dictionary<DateTime, List<LocalExtension>> allHoursCurDayDict, DateTime key, LocalExtension extToBeRem, DN sysDn)
        {
            if (allHoursCurDayDict.ContainsKey(key))
            {
                List<LocalExtension> locExtLst = allHoursCurDayDict[key];
                if (locExtLst.Contains(extToBeRem))
                    locExtLst.Remove(extToBeRem);
                else
                {
                    RemoveExtFormList(locExtLst, sysDn); 
                }
                if (locExtLst.Contains(extToBeRem))
                    RemoveExtFormList(locExtLst, sysDn); 
                if (locExtLst.Count == 0)
                    allHoursCurDayDict.Remove(key); 
            }
        }

        /// <summary>
        /// Walks the list removing entries whose SysExt equals sysDn under ==. The index steps back
        /// after each removal so the element that moves into that slot is also checked.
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
            catch (Exception ex)
            {
                LoggerNet.Log.Error(String.Format("The following error appeared while removing extension: {0} from collection, {1} \r\n {2}", sysDn != null ? sysDn.Number: String.Empty ,ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Queues only inserted extensions.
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
        /// Lets extension updates through, plus the one parameter named DUMMYGLOBALOFFHOURSEV,
        /// which HandleUpdateObj answers with a global office-hours check.
        /// </summary>
        private void ps_Updated(object sender, NotificationEventArgs e)
        {
            //catch when office hours are set
            if (!(e.ConfObject is Extension) && !(e.ConfObject is Parameter))
            {
                return;
            }
            if (e.ConfObject is Parameter && (e.ConfObject as Parameter).Name != "DUMMYGLOBALOFFHOURSEV")
                return;
            AddNotification(e, NotifType.Update); 
        }

        /// <summary>
        /// Any deleted DN is queued; HandledeleteObj ignores those not in _extDict.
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
        /// Runs on the event thread. It skips REGISTRATION notifications, then, under _stopEvents
        /// and the queue semaphore, counts the DN and enqueues the item. If the semaphore is not
        /// free within 6 seconds it sleeps 2 seconds and calls itself again, still holding
        /// _stopEvents, which Monitor lets the same thread re-enter.
        /// </summary>
        private void AddNotification(NotificationEventArgs objArgs, NotifType nType)
        {
            if (objArgs.EntityName.Equals("REGISTRATION"))
                return; //Does not do anything anyway -> do not add to the queue then
            lock (_stopEvents)
            {
                if (_messQueueSem.WaitOne(TimeOutForNotif, false))
                {
                    if (objArgs.ConfObject is DN)
                    {
                        DN dn = objArgs.ConfObject as DN; 
                        if (this._updatedDns.ContainsKey(dn))
                            this._updatedDns[dn]++;
                        else
                            this._updatedDns[dn] = 1;
                    }

                    this._notifQueue.Enqueue(new NotifObj(nType, objArgs));
                    _messQueueSem.Release();
                }
                else
                {
                    Thread.Sleep(SemTimeOutNotif);
                    AddNotification(objArgs, nType); 
                }
            }

        }

        /// <summary>
        /// Unhooks clock changes, stops and disposes the poll timer, closes both semaphores and
        /// unsubscribes from phone-system events; every exception is swallowed.
        /// </summary>
        internal void Stop()
        {
            try
            {
                UnloadHolidayEvents();
                _timer.Enabled = false;
                _messQueueSem.Close();
                _handledExtSemaphore.Close(); 
                _timer.Close();
                _timer.Dispose();
                PhoneSystem ps = PhoneSystem.Root;
                ps.Updated -= new NotificationEventHandler(this.ps_Updated);
                ps.Inserted -= new NotificationEventHandler(this.ps_Inserted);
                ps.Deleted -= new NotificationEventHandler(this.ps_Deleted);
            }
            catch { };
        }

        /// <summary>
        /// Creates the named property as INTEGER when it is missing and writes newVal only when it
        /// differs. On failure with throwExc false, it refreshes the DN and tries once more with
        /// throwExc true, so a second failure is rethrown to the caller.
        /// </summary>
        public static void CreateOrUpdateProp(DN dn, string newVal, string propName, string propDesc, bool throwExc)
        {
            DNProperty checkForProp = dn.GetPropertyByName(propName);
            try
            {
                if (checkForProp == null)
                {
                    checkForProp = dn.CreateProperty();
                    checkForProp.Name = propName;
                    checkForProp.Description = propDesc;
                    checkForProp.Type = PropertyType.INTEGER;
                }
                if (checkForProp.Value != newVal)
                {
                    checkForProp.Value = newVal;
                    checkForProp.Save();
                }
            }
            catch(Exception ex)
            {
                if (throwExc)
                    throw ex;
                else
                {
                    dn.Refresh();//The phone system service might have already updated this dn - just as + refresh it
                    CreateOrUpdateProp(dn, newVal, propName, propDesc, true); 
                }
            }
        }
    }
}
