/*
 * Builds a click-to-dial popup submenu inside an Outlook contact context menu. The two FindControl
 * overloads scan by numeric Id. Each returns the first match, or null after logging any exception.
 * GetCallContactMenuControl uses them to find the anchor control in the context menu.
 * AddClickToDialMenu resets the menu and clears its no-customize protection for the edit. It then
 * inserts the popup right after the anchor and asks ThisApplication to add one entry per contact
 * phone field. Finally it restores the protection, and the caller's ArrayList is refilled with the
 * menu and the command bar objects created along the way.
 */
using System;
using System.Collections;
using System.Linq;
using System.Text;

using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;

using SOLLAVEX.CRM;
using DalvaLia;
using DalvaLia.Properties;

namespace SOLLAVEX.CRM
{
    /// <summary>
    /// Holds only static helpers and keeps no state between calls.
    /// </summary>
    class OutlookMenuHelper
    {
        /// <summary>
        /// Finds a CommandBar with the given Id in the specified commandbars.
        /// </summary>
        internal static CommandBar FindControl(int id, CommandBars commandBars)
        {
            // An exception thrown while enumerating the collection is caught here, so the caller
            // gets the same null as for a missing Id and cannot tell the two apart.
            try
            {
                foreach (CommandBar item in commandBars)
                {
                    // The first bar with a matching Id wins, and any later duplicates are ignored.
                    if (item.Id == id)
                        return item;
                }
            }
            catch (System.Exception e)
            {
                // The exception is written with this message prefix to the add-in's log file and
                // is not rethrown.
                LogHelper.Log("Outlook Add-in.log", "Error finding control in CommandBars: ", e);
            }

            return null;
        }

        /// <summary>
        /// Finds a control with the given Id in the specified CommandBar.
        /// </summary>
        internal static CommandBarControl FindControl(int id, CommandBar commandBar)
        {
            try
            {
                // Only the bar's direct controls are checked, so controls nested inside popups of
                // this bar are not found.
                foreach (CommandBarControl item in commandBar.Controls)
                {
                    if (item.Id == id)
                        return item;
                }
            }
            catch (System.Exception e)
            {
                LogHelper.Log("Outlook Add-in.log", "Error finding control in CommandBar: ", e);
            }

            return null;
        }

        /// <summary>
        /// Tries Id 568 first and only falls back to 30173 when the first lookup returns null. It
        /// returns null if neither is present.
        /// </summary>
        internal static CommandBarControl GetCallContactMenuControl(CommandBar menu)
        {
            CommandBarControl control = FindControl(568, menu);
            if (control == null)
                control = FindControl(30173, menu);
            return control;
        }

        /// <summary>
        /// Adds a click to dial menu to the given contextmenu.
        /// </summary>
        internal static void AddClickToDialMenu(ArrayList arrayList, CommandBar menu, ContactItem contactItem)
        {
            // The anchor is looked up before anything is changed. If it is absent, the method
            // returns without clearing the list or touching the menu.
            CommandBarControl control = GetCallContactMenuControl(menu);
            if (control != null)
            {
                // Clearing first leaves the list holding only the objects created by this call,
                // starting with the menu itself.
                arrayList.Clear();
                arrayList.Add(menu);

                // Reset the CommandBar. This is necessary
                // to remove the click to dial popups from the contextmenu from
                // a previous call of this method.
                menu.Reset();

                // Because the CommandBar has been resetted the values in the
                // control need reinitializing.
                control = GetCallContactMenuControl(menu);

                // Preserve the current protection value.
                MsoBarProtection protection = menu.Protection;

                // Unprotect the CommandBar if it's protected.
                if ((protection & MsoBarProtection.msoBarNoCustomize) ==
                    MsoBarProtection.msoBarNoCustomize)
                {
                    // Only the no-customize bit is removed, so any other protection flags stay
                    // set. For example, a value of NoCustomize combined with NoMove becomes just
                    // NoMove.
                    menu.Protection = protection &
                        ~MsoBarProtection.msoBarNoCustomize;
                }

                // Create the main menu.
                CommandBarPopup menuControl = menu.Controls.Add(
                    MsoControlType.msoControlPopup, Type.Missing,
                    "BRIVOLIA", control.Index + 1, true) as CommandBarPopup;
                // The popup goes at the anchor's Index + 1, so directly below it: an anchor at
                // position 4 puts the popup at 5. The final true makes it a temporary control that
                // Office does not keep.
                arrayList.Add(menuControl);
                // The caption and the tooltip below are both looked up through
                // LocalizedResourceManager under keys in the OutlookAddin.ClickToDial group.
                menuControl.Caption = LocalizedResourceManager.GetString(
                    "Microsoft Outlook Integration",
                    "OutlookAddin.ClickToDial.MainMenu");
                menuControl.TooltipText = LocalizedResourceManager.GetString(
                    "Microsoft Outlook Integration",
                    "OutlookAddin.ClickToDial.MainMenuTooltip");
                menuControl.Visible = true;
                // The tag is the same string that was passed as the control's parameter in the Add
                // call above.
                menuControl.Tag = "BRIVOLIA";

                // Explicitly set the Enabled, Visible and Priority
                // properties because problems can occur in some versions
                // of Office that when these properties
                // (especially Visible and Caption) are
                // set when the control has already been added.
                menuControl.Enabled = true;
                // Enabled and Priority are set here, after the Visible line above.
                menuControl.Priority = 1;

                // The phone entries are added to the popup's own CommandBar, not to the context
                // menu. That bar is kept in the list along with the popup.
                CommandBar itemMenu = menuControl.CommandBar;
                arrayList.Add(itemMenu);

                // Each call below returns an int that is summed here. Only whether the total is
                // zero is used afterwards.
                int addedPhoneNumbers = 0;
                // Each call passes a localized label, one contact phone field, and an icon plus
                // its mask. The fields are handled in this fixed order.
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Business"),
                    contactItem.BusinessTelephoneNumber,
                    Resources.BusinessPhone, Resources.BusinessPhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Home"),
                    contactItem.HomeTelephoneNumber,
                    Resources.HomePhone, Resources.HomePhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Mobile"),
                    contactItem.MobileTelephoneNumber,
                    Resources.MobilePhone, Resources.MobilePhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Other"),
                    contactItem.OtherTelephoneNumber,
                    Resources.OtherPhone, Resources.OtherPhoneMask);
                // Assistant, Business 2, Business Fax, Callback, ISDN, Primary and Telex reuse the
                // business icon pair, since no icons exist for them.
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Assistant"),
                    contactItem.AssistantTelephoneNumber,
                    Resources.BusinessPhone, Resources.BusinessPhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Business_2"),
                    contactItem.Business2TelephoneNumber,
                    Resources.BusinessPhone, Resources.BusinessPhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Business_Fax"),
                    contactItem.BusinessFaxNumber,
                    Resources.BusinessPhone, Resources.BusinessPhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Callback"),
                    contactItem.CallbackTelephoneNumber,
                    Resources.BusinessPhone, Resources.BusinessPhoneMask);
                // Car and Pager share the mobile icon pair with the Mobile entry.
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Car"),
                    contactItem.CarTelephoneNumber,
                    Resources.MobilePhone, Resources.MobilePhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Home_2"),
                    contactItem.Home2TelephoneNumber,
                    Resources.HomePhone, Resources.HomePhoneMask);
                // Home 2 and Home Fax use the home icon pair, and Other Fax below uses the other
                // icon pair.
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Home_Fax"),
                    contactItem.HomeFaxNumber,
                    Resources.HomePhone, Resources.HomePhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.ISDN"),
                    contactItem.ISDNNumber,
                    Resources.BusinessPhone, Resources.BusinessPhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Other_Fax"),
                    contactItem.OtherFaxNumber,
                    Resources.OtherPhone, Resources.OtherPhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Pager"),
                    contactItem.PagerNumber,
                    Resources.MobilePhone, Resources.MobilePhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Primary"),
                    contactItem.PrimaryTelephoneNumber,
                    Resources.BusinessPhone, Resources.BusinessPhoneMask);
                addedPhoneNumbers += ThisApplication.AddClickToDialToInspector(arrayList, itemMenu,
                    LocalizedResourceManager.GetString(
                        "Microsoft Outlook Integration", "OutlookAddin.ClickToDial.Telex"),
                    contactItem.TelexNumber,
                    Resources.BusinessPhone, Resources.BusinessPhoneMask);

                // A sum of zero means no field produced an entry, so a single placeholder entry is
                // added instead of leaving the popup empty.
                if (addedPhoneNumbers == 0)
                {
                    ThisApplication.AddNoClickToDialToInspector(arrayList, itemMenu);
                }

                // Restore the protection.
                if ((protection & MsoBarProtection.msoBarNoCustomize) ==
                    MsoBarProtection.msoBarNoCustomize)
                {
                    // This runs under the same condition as the unprotect step, and the saved
                    // value is assigned back in full. The bar therefore ends with exactly the
                    // protection it had on entry.
                    menu.Protection = protection;
                }

            }
        }
    }
}
