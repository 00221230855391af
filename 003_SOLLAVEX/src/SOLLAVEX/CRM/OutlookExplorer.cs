/*
 * Adds click-to-dial entries to an Outlook explorer's menus whenever its command bars update while
 * a single contact is selected. It releases the COM references it collected when the explorer
 * closes. The constructor subscribes to the command bars' OnUpdate event and the explorer's Close
 * event. commandBars_OnUpdate passes the contact and the target bar to OutlookMenuHelper, which
 * records what it creates in one of two lists. On close both lists are released and emptied,
 * OnClose listeners are told, and only then is the explorer itself released, so listeners still
 * see a wrapper whose explorer is set.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using System.Runtime.InteropServices;

namespace SOLLAVEX.CRM
{
    class OutlookExplorer
    {
        /// <summary>
        /// Listeners receive the closing wrapper itself, after its menu lists are released but
        /// before its explorer is.
        /// </summary>
        public delegate void OnCloseEventHandler(OutlookExplorer outlookExplorer);

        public event OnCloseEventHandler OnClose;

        Outlook.Explorer explorer;
        /// <summary>
        /// Held in a field so the object carrying the OnUpdate subscription stays referenced for as
        /// long as this wrapper lives.
        /// </summary>
        Office.CommandBars explorerCommandBars;
        /// <summary>
        /// Re-entrancy guard: while menus are being changed it is true, so an OnUpdate raised
        /// during those changes returns at once instead of adding entries again.
        /// </summary>
        bool isUpdatingCommandBar = false;
        /// <summary>
        /// COM objects created for the menu-bar popup, plus the menu bar itself; all are released
        /// on close.
        /// </summary>
        System.Collections.ArrayList activeActionsMenuItemList = new System.Collections.ArrayList();
        /// <summary>
        /// COM objects created for the right-click context menu; all are released on close.
        /// </summary>
        System.Collections.ArrayList activeRightClickMenuItemList = new System.Collections.ArrayList();

        public OutlookExplorer(Outlook.Explorer explorer)
        {
            this.explorer = explorer;
            explorerCommandBars = explorer.CommandBars;
            explorerCommandBars.OnUpdate += new Office._CommandBarsEvents_OnUpdateEventHandler(commandBars_OnUpdate);
            ((Outlook.ExplorerEvents_10_Event)explorer).Close += new Outlook.ExplorerEvents_CloseEventHandler(explorerEvents_Close);
        }

        /// <summary>
        /// Releases each COM entry repeatedly until its reference count reaches zero, so several
        /// acquisitions of the same wrapper cannot keep it alive; non-COM entries are just dropped
        /// when the list is emptied.
        /// </summary>
        void clearList(System.Collections.ArrayList arrayList)
        {
            foreach (object exploderObject in arrayList)
                if (Marshal.IsComObject(exploderObject))
                    try
                    {
                        while (System.Runtime.InteropServices.Marshal.ReleaseComObject(exploderObject) > 0) { }
                    }
                    catch (Exception)
                    {
                        // ignore any exceptions when releasing COM object.
                    }
            arrayList.Clear();
        }

        void explorerEvents_Close()
        {
            clearList(activeActionsMenuItemList);
            clearList(activeRightClickMenuItemList);

            OnClose?.Invoke(this);

            try
            {
                // Releasing explorer.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(explorer);
            }
            catch (Exception ex)
            {
                LogHelper.Log("Outlook Add-in.log", "Error releasing explorer COM object: ", ex);
            }
            explorer = null;
        }

        void commandBars_OnUpdate()
        {
            try
            {
                if (!isUpdatingCommandBar)
                {
                    Outlook.Selection selection = explorer.Selection;
                    // Only a single selection is handled; Selection is a one-based COM collection,
                    // so index 1 is its only item.
                    if (selection != null && selection.Count == 1)
                    {
                        object currentItem = selection[1];
                        if (currentItem is Outlook.ContactItem)
                        {
                            try
                            {
                                isUpdatingCommandBar = true;

                                Outlook.ContactItem contactItem = currentItem as Outlook.ContactItem;

                                Office.CommandBar contextMenuCommandBar = null;
                                Office.CommandBar menuCommandBar = null;

                                try
                                {
                                    // Lookup by name may throw; the fallback searches by numeric
                                    // id through OutlookMenuHelper, and a null from either leaves
                                    // the context menu untouched.
                                    contextMenuCommandBar = explorerCommandBars["Context Menu"];
                                }
                                catch (Exception)
                                {
                                    contextMenuCommandBar = OutlookMenuHelper.FindControl(498, explorerCommandBars);
                                }
                                if (contextMenuCommandBar != null)
                                    OutlookMenuHelper.AddClickToDialMenu(activeRightClickMenuItemList, contextMenuCommandBar, contactItem);

                                try
                                {
                                    menuCommandBar = explorerCommandBars["Menu Bar"];
                                }
                                catch (Exception)
                                {
                                    menuCommandBar = OutlookMenuHelper.FindControl(37, explorerCommandBars);
                                }
                                if (menuCommandBar != null)
                                {
                                    // The entries go into a popup found inside the menu bar; when
                                    // that popup is missing, nothing is added to the menu bar.
                                    Office.CommandBarPopup clickToDialCommandBarControl = OutlookMenuHelper.FindControl(30141, menuCommandBar) as Office.CommandBarPopup;
                                    if (clickToDialCommandBarControl != null)
                                    {
                                        Office.CommandBar clickToDialCommandBar = clickToDialCommandBarControl.CommandBar;
                                        OutlookMenuHelper.AddClickToDialMenu(activeActionsMenuItemList, clickToDialCommandBar, contactItem);
                                        // The menu bar joins the list so it is released together
                                        // with the items on close; the context-menu bar is not
                                        // added.
                                        activeActionsMenuItemList.Add(menuCommandBar);
                                    }
                                }
                                // Returning from inside the try still runs the finally, which
                                // clears the guard and releases the selected contact once.
                                return;
                            }
                            finally
                            {
                                isUpdatingCommandBar = false;
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(currentItem);
                                currentItem = null;
                            }
                        }
                        else if (currentItem != null)
                        {
                            // A selected item that is not a contact is released right away.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(currentItem);
                            currentItem = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged instead of propagating out of the event handler.
                LogHelper.Log("Outlook Add-in.log", "Error updating command bar: ", ex);
            }
        }
    }
}
