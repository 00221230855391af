/*
 * Wraps one Outlook Inspector window and forwards its COM Close event as a .NET Close event, then
 * drops its reference so Window returns null. It declares the same InvalidateControl event and
 * nested argument type as OutlookExplorer, but subscribes only to Close.
 */
using System;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using Extensibility;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace SOLLAVEX.CRM
{
    class OutlookInspector
    {
        public event EventHandler Close;
        public event EventHandler<InvalidateEventArgs> InvalidateControl;

        public class InvalidateEventArgs : EventArgs
        {
            private string controlID = null;

            public InvalidateEventArgs(string controlID)
            {
                this.controlID = controlID;
            }

            public string ControlID
            {
                get { return controlID; }
            }
        }

        private Outlook.Inspector inspector = null;

        public OutlookInspector(Outlook.Inspector inspector)
        {
            this.inspector = inspector;
            ((Outlook.InspectorEvents_10_Event)inspector).Close += new Outlook.InspectorEvents_CloseEventHandler(inspector_Close);
        }

        private void inspector_Close()
        {
            // Handlers run while Window still returns the inspector.
            if (Close != null)
                Close(this, EventArgs.Empty);
            inspector = null;
        }
        
        private void raiseInvalidateControl(string controlID)
        {
            if (InvalidateControl != null)
                InvalidateControl(this, new InvalidateEventArgs(controlID));
        }

        internal Outlook.Inspector Window
        {
            get { return this.inspector; }
        }
    }
}
