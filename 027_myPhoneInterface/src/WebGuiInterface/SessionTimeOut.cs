/*
 * A Gizmox WebGUI component that calls client-side methods by id, "InitSessTimeOut" with a
 * time-out value and "LogOut" with no arguments, and raises LogOutEvent when a "LogSesOut" event
 * comes back through FireEvent. Register and Unregister pass straight to the base RegisterSelf and
 * UnRegisterSelf. The only state is the handler delegate and the component container.
 */
namespace WebGuiInterface
{
    using System;
    using System.ComponentModel;
    using Gizmox.WebGUI.Common.Interfaces;
    using Gizmox.WebGUI.Forms;
    /// <summary>
    /// Class derived from component which allows providing functionality to forward back
    /// to the login page when the user's session has timed out.
    /// </summary>
    public class SessionTimeOut : Gizmox.WebGUI.Forms.Component
    {
        #region Delegates

        public delegate void LogOutFct();

        #endregion

        #region LogOut event

        /// <summary>
        /// Backing delegate for the explicit LogOutEvent accessors; FireEvent reads it directly.
        /// </summary>
        private LogOutFct fLogOutEvent;
        public event LogOutFct LogOutEvent
        {
            add { this.fLogOutEvent += value; }
            remove { this.fLogOutEvent -= value; }
        }

        #endregion

        private System.ComponentModel.IContainer components;

        #region Initialize

        public SessionTimeOut()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Own methods

        public void Register()
        {
            base.RegisterSelf();
        }

        public void SetTimeOut(int timeOut)
        {
            // The time-out is sent as the single argument of the client method.
            base.InvokeMethodWithId("InitSessTimeOut", new object[] { timeOut });
        }

        public void LogOut()
        {
            base.InvokeMethodWithId("LogOut", new object[0]);
        }

        public void Unregister()
        {
            base.UnRegisterSelf();
        }

        #endregion

        #region Event invokers and virtual event emmitter
        protected override void FireEvent(IEvent objEvent)
        {
            switch (objEvent.Type)
            {
                case "LogSesOut":
                    // With no handler attached, a "LogSesOut" event is dropped without any effect.
                    if (this.fLogOutEvent != null) this.fLogOutEvent();
                    break;
                default:
                    // Every other event type goes to the base component.
                    base.FireEvent(objEvent);
                    break;
            }
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Web Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
