/*
 * Collects DTMF keys from a call and matches the growing digit string against a list of dial
 * choices, raising Success for the first full match or Failure when none can match or a timer runs
 * out. The constructor plays the prompts, may start a self-repeating reprompt timer, then
 * subscribes to the call's DTMF event. Each key goes through AcceptInput, which narrows the dial
 * list and restarts a failure timer. Success and failure both unsubscribe and call Reset, which
 * refills the dial list and cancels both queued agenda items; Cancel does the same without raising
 * any event.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using VCEHostNet;
using Logging;

namespace QMgrPlugIn
{
    public class Dtmf_Menu : IDisposable
    {
        public event Action<string, Dtmf_Dial> Success
        {
            // Synchronized instance accessors lock the menu object itself, so handlers added or
            // removed from different threads are not lost.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { success_handlers_ += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { success_handlers_ -= value; }
        }

        public event Action Failure
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { failure_handlers_ += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { failure_handlers_ -= value; }
        }

        private Action<string, Dtmf_Dial> success_handlers_;
        private Action failure_handlers_;

        private bool done;
        private Agendum fail_ag;
        private Agendum reprompt_ag;

        private readonly Call call_;
        private readonly string[] prompts_;
        private readonly List<Dtmf_Dial> dials_;
        /// <summary>
        /// Snapshot taken at construction: dials_ is the caller's own list and is shrunk in place
        /// by AcceptInput, so Reset refills it from this copy.
        /// </summary>
        private readonly Dtmf_Dial[] all_dials_;
        /// <summary>
        /// Seconds are scaled by 1000 before being queued, so 5 becomes 5000; zero turns
        /// reprompting off in Prompt.
        /// </summary>
        private readonly uint reprompt_;

        private string dtmf_ = "";

        public Dtmf_Menu(Call c, List<string> prompts, List<Dtmf_Dial> dials, uint reprompt_to_sec, bool play_prompt)
        {
            call_     = c;
            prompts_  = (prompts == null) ? null : prompts.ToArray();
            dials_    = dials;
            all_dials_ = (dials == null) ? null : dials.ToArray();
            reprompt_ = reprompt_to_sec * 1000;

            // When play_prompt is false, neither the prompt nor the reprompt timer starts, but
            // keys are still collected.
            Prompt(play_prompt);
            call_.OnDTMF += call__OnDTMF;
        }

        public void Dispose()
        {
            Cancel();
        }

        public void Cancel()
        {
            Reset(false, false);
            call_.OnDTMF -= call__OnDTMF;
        }

        public void Reset(bool prompt, bool set_state)
        {
            dtmf_ = "";
            // Dials dropped by earlier mismatches come back, so every choice can match again.
            if (all_dials_ != null)
            {
                lock (dials_)
                {
                    dials_.Clear();
                    dials_.AddRange(all_dials_);
                }
            }

            if (fail_ag != null)
            {
                fail_ag.Cancel();
            }
            fail_ag = null;

            if (reprompt_ag != null)
            {
                reprompt_ag.Cancel();
            }
            reprompt_ag = null;

            if (prompt)
            {
                Prompt(true);
            }
        }

        // -------------- delegate propagation ----------------

        private void OnSuccess(Dtmf_Dial dd, string entered)
        {
            // Setting done stops a reprompt callback that is already running from playing again.
            // This runs inside AcceptInput's lock on dials_, so Reset's lock re-enters on the same
            // thread. AcceptInput returns right after, so its loop over the cleared list does not
            // continue.
            call_.OnDTMF -= call__OnDTMF;
            done = true;
            Reset(false, false);
            // Copying the delegate to a local means a handler removed on another thread cannot
            // leave a null between the check and the call.
            Action<string, Dtmf_Dial> handler = success_handlers_;
            if (handler != null)
            {
                handler(entered, dd);
            }
            dtmf_ = "";
        }

        private void OnFailed()
        {
            // Unlike OnSuccess, done stays false, so a later Reset with prompt true can play the
            // prompts again. This runs either inline from AcceptInput or later from the failure
            // agendum.
            call_.OnDTMF -= call__OnDTMF;
            Reset(false, false);
            Action handler = failure_handlers_;
            if (handler != null)
            {
                handler();
            }
            dtmf_ = "";
        }

        // --------------- call backs from VCE ------------------

        private void call__OnDTMF(Call a, object obj)
        {
            Call.Dtmf k = obj as Call.Dtmf;
            if (k == null)
            {
                return;
            }
            char c = (char)k.code;

            Log.Print(LogEntry.Id.GotDTMF, c, call_.Info.CallGUID);
			
            AcceptInput(c);
        }

        private void AcceptInput(char input)
        {
            dtmf_ += input;
            // Zero means no timer; the loop keeps the smallest nonzero partial-match timeout.
            uint timeout = 0;
            List<Dtmf_Dial> removables = new List<Dtmf_Dial>();
            lock (dials_)
            {
                foreach (Dtmf_Dial dd in dials_)
                {
                    switch (dd.Match(this, dtmf_))
                    {
                        case Dtmf_Result.Mismatch:
                            removables.Add(dd);
                            break;
                        case Dtmf_Result.PartialMatch:
                        {
                            uint to = dd.TimeOut();
                            if (to > 0)
                            {
                                // With partial matches whose timeouts are 3000, 0 and 1500, the 0
                                // is skipped and timeout ends at 1500.
                                if (timeout == 0 || timeout > to)
                                {
                                    timeout = to;
                                }
                            }
                        }
                            break;

                        case Dtmf_Result.FullMatch:
                            // List order decides the winner when more than one dial fully matches.
                            OnSuccess(dd, dtmf_);
                            return;
                    }
                }
                foreach (Dtmf_Dial dd in removables)
                {
                    dials_.Remove(dd);
                }
                // The list stays narrowed until Reset, so once no dial can still match, the menu
                // fails without waiting.
                if (dials_.Count == 0)
                {
                    OnFailed();
                    return;
                }
            }
            // If no partial match asked for a timeout, any failure timer queued by an earlier key
            // stays in place.
            if (timeout <= 0)
            {
                return;
            }
            if (fail_ag != null)
            {
                fail_ag.Cancel();
            }
            // Replacing the earlier agendum restarts the wait from this key.
            fail_ag = TaskMgr.QueueAgendaItemAsync(OnFailed, timeout);
        }

        private void Prompt(bool maybe_queue_reprompt)
        {
            if (done)
            {
                return;
            }
            if (prompts_ != null)
            {
                if (maybe_queue_reprompt)
                {
                    PromptBuilder.PlayForeground(call_, false, prompts_);
                }
            }

            // if there is a valid reprompt time let's reset the timer - that's the beginning of the next prompt cycle.
            if (maybe_queue_reprompt && reprompt_ > 0)
            {
                if (reprompt_ag != null)
                {
                    reprompt_ag.Cancel();
                }
                // The callback queues itself again, so the prompts repeat at this interval until
                // Reset cancels it or done is set.
                reprompt_ag = TaskMgr.QueueAgendaItemAsync(() => {Prompt(true);}, reprompt_);
            }
        }
    }
}
