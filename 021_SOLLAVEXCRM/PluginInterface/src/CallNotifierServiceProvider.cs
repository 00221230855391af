using System;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// The service the Assistant CRM program publishes for CallNotifier.exe (started by the phone client per call
    /// event): each call is handed on to the program through the static events.
    /// </summary>
    public class CallNotifierServiceProvider : MarshalByRefObject
    {
        public delegate void CallArrivalHandler(string callID, string eventType, string contactID);
        public delegate void CallEventHandler(string eventType, string contactID);
        public delegate void MenuSelectionHandler(string menuKey);

        public static event CallArrivalHandler OnCallArrival;
        public static event CallEventHandler OnCallConnected;
        public static event CallEventHandler OnCallEnded;
        public static event MenuSelectionHandler OnMenuSelection;

        public void NotifyCallArrival(string callID, string eventType, string contactID)
        {
            if (OnCallArrival != null)
                OnCallArrival(callID, eventType, contactID);
        }

        public void NotifyCallConnected(string eventType, string contactID)
        {
            if (OnCallConnected != null)
                OnCallConnected(eventType, contactID);
        }

        public void NotifyCallEnded(string eventType, string contactID)
        {
            if (OnCallEnded != null)
                OnCallEnded(eventType, contactID);
        }

        public void NotifyMenuSelection(string menuKey)
        {
            if (OnMenuSelection != null)
                OnMenuSelection(menuKey);
        }
    }
}
