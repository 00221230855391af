/*
 * Ties a list of COM objects to one Outlook inspector window and releases them when that window
 * closes. The constructor subscribes to the inspector's Close event; the handler fully releases
 * every COM entry in the shared list, empties it, raises OnClose, and last releases the inspector
 * and drops the reference.
 */
using System;
using System.Collections;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using System.Runtime.InteropServices;

namespace SOLLAVEX.CRM
{
    class OutlookInspector
    {
        public delegate void OnCloseEventHandler(OutlookInspector outlookInspector);

        public event OnCloseEventHandler OnClose;

        Outlook.InspectorClass inspector;
        Office.CommandBar commandBar;
        System.Collections.ArrayList activeInspectorItemList = new System.Collections.ArrayList();

        /// <summary>
        /// Keeps the caller's list, so items it adds after this call are released on close as well.
        /// </summary>
        public OutlookInspector(Outlook.Inspector inspector, Office.CommandBar commandBar, System.Collections.ArrayList activeItemList)
        {
            // The cast requires the concrete InspectorClass wrapper, which exposes the Close event
            // under this name; any other implementation throws InvalidCastException here.
            this.inspector = (Outlook.InspectorClass)inspector;
            this.commandBar = commandBar;
            this.activeInspectorItemList = activeItemList;
            this.inspector.InspectorEvents_Event_Close += new Outlook.InspectorEvents_CloseEventHandler(inspector_InspectorEvents_Event_Close);
        }

        void inspector_InspectorEvents_Event_Close()
        {
            foreach (object inspectorObject in activeInspectorItemList)
                if (Marshal.IsComObject(inspectorObject))
                    try
                    {
                        // Each entry is released until its count reaches zero; failures are
                        // ignored so one bad entry does not stop the rest.
                        while (System.Runtime.InteropServices.Marshal.ReleaseComObject(inspectorObject) > 0) { }
                    }
                    catch (Exception)
                    {
                        // ignore any exceptions when releasing COM object.
                    }
            activeInspectorItemList.Clear();

            OnClose?.Invoke(this);

            try
            {
                // Releasing inspector.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(inspector);
            }
            catch (Exception ex)
            {
                LogHelper.Log("Outlook Add-in.log", "Error releasing inspector COM object: ", ex);
            }
            inspector = null;
        }
    }
}
