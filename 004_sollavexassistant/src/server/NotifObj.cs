using SOLLAVEX.Configuration;

namespace sollavex.assistant.server
{
    /// <summary>
    /// Structure used to send notification about the events in PBX
    /// </summary>
    public struct NotifObj
    {
        /// <summary>
        /// Pairs a PBX change event with its notification type so both can be passed on as one
        /// value.
        /// </summary>
        public NotifObj(NotifType nType, NotificationEventArgs objArgs)
        {
            NotificationType = nType;
            ObjArgs = objArgs;
        }

        public NotificationEventArgs ObjArgs;
        public NotifType NotificationType;
    }
}
