/*
 * Wraps one Outlook Explorer window and turns its COM events into .NET events. A selection change
 * raises InvalidateControl once for each ID in a fixed list of ribbon control IDs, and closing the
 * window raises Close. The IDs match the controls whose visibility ContactContextMenuRibbon works
 * out from the current selection, so refreshing them lets those callbacks run again for the new
 * selection. Window returns the wrapped Explorer until the window closes and null after that. The
 * COM subscriptions are made in the constructor, so a handler attached later only sees events
 * raised after it was added.
 */
using System;
using Microsoft.CSharp.RuntimeBinder;
using Extensibility;

namespace SOLLAVEX.CRM
{
    class OutlookExplorer
    {
        /// <summary>
        /// Raised once when Outlook closes the wrapped window, with this wrapper as sender and
        /// EventArgs.Empty as arguments.
        /// </summary>
        public event EventHandler Close;
        /// <summary>
        /// Raised once per control ID on every selection change; with no handler attached nothing
        /// is raised.
        /// </summary>
        public event EventHandler<InvalidateEventArgs> InvalidateControl;

        /// <summary>
        /// Read-only carrier for the ID of one ribbon control to refresh. It is nested, so it is a
        /// separate type from the class of the same name in OutlookInspector.
        /// </summary>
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

        /// <summary>
        /// Set in the constructor and cleared when the window closes; Window returns it.
        /// </summary>
        private Microsoft.Office.Interop.Outlook.Explorer explorer = null;

        public OutlookExplorer(Microsoft.Office.Interop.Outlook.Explorer explorer)
        {
            this.explorer = explorer;
            ((Microsoft.Office.Interop.Outlook.ExplorerEvents_10_Event)explorer).SelectionChange += new Microsoft.Office.Interop.Outlook.ExplorerEvents_10_SelectionChangeEventHandler(explorer_SelectionChange);
            ((Microsoft.Office.Interop.Outlook.ExplorerEvents_10_Event)explorer).Close += new Microsoft.Office.Interop.Outlook.ExplorerEvents_CloseEventHandler(explorer_Close);
        }

        private void explorer_Close()
        {
            // Subscribers run before the field is cleared, so inside a Close handler Window still
            // returns the explorer; after that it returns null.
            if (Close != null)
                Close(this, EventArgs.Empty);
            explorer = null;
        }
        
        private void explorer_SelectionChange()
        {
            // The 35 IDs cover the tab, its group and menu, and both the tab copy and the
            // context-menu copy of the sixteen call buttons. A control added to the ribbon but not
            // listed here is not refreshed when the selection changes.
            raiseInvalidateControl("Tab3CX");
            raiseInvalidateControl("CallVia3CXGroup");
            raiseInvalidateControl("TabCallBusinessVia3CXButton");
            raiseInvalidateControl("TabCallHomeVia3CXButton");
            raiseInvalidateControl("TabCallMobileVia3CXButton");
            raiseInvalidateControl("TabCallOtherVia3CXButton");
            raiseInvalidateControl("TabCallAssistantVia3CXButton");
            raiseInvalidateControl("TabCallBusiness2Via3CXButton");
            raiseInvalidateControl("TabCallBusinessFaxVia3CXButton");
            raiseInvalidateControl("TabCallCallbackVia3CXButton");
            raiseInvalidateControl("TabCallCarVia3CXButton");
            raiseInvalidateControl("TabCallHome2Via3CXButton");
            raiseInvalidateControl("TabCallHomeFaxVia3CXButton");
            raiseInvalidateControl("TabCallIsdnVia3CXButton");
            raiseInvalidateControl("TabCallOtherFaxVia3CXButton");
            raiseInvalidateControl("TabCallPagerVia3CXButton");
            raiseInvalidateControl("TabCallPrimaryVia3CXButton");
            raiseInvalidateControl("TabCallTelexVia3CXButton");
            raiseInvalidateControl("CallVia3CXMenu");
            raiseInvalidateControl("CallBusinessVia3CXButton");
            raiseInvalidateControl("CallHomeVia3CXButton");
            raiseInvalidateControl("CallMobileVia3CXButton");
            raiseInvalidateControl("CallOtherVia3CXButton");
            raiseInvalidateControl("CallAssistantVia3CXButton");
            raiseInvalidateControl("CallBusiness2Via3CXButton");
            raiseInvalidateControl("CallBusinessFaxVia3CXButton");
            raiseInvalidateControl("CallCallbackVia3CXButton");
            raiseInvalidateControl("CallCarVia3CXButton");
            raiseInvalidateControl("CallHome2Via3CXButton");
            raiseInvalidateControl("CallHomeFaxVia3CXButton");
            raiseInvalidateControl("CallIsdnVia3CXButton");
            raiseInvalidateControl("CallOtherFaxVia3CXButton");
            raiseInvalidateControl("CallPagerVia3CXButton");
            raiseInvalidateControl("CallPrimaryVia3CXButton");
            raiseInvalidateControl("CallTelexVia3CXButton");
        }

        /// <summary>
        /// Each ID gets a new argument object, so a handler can keep the one it receives.
        /// </summary>
        private void raiseInvalidateControl(string controlID)
        {
            if (InvalidateControl != null)
                InvalidateControl(this, new InvalidateEventArgs(controlID));
        }

        internal Microsoft.Office.Interop.Outlook.Explorer Window
        {
            get { return this.explorer; }
        }
    }
}
