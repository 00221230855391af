using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using System.Collections;

namespace SOLLAVEX.CRM
{
	/// <summary>
	/// Static helpers that find command bars and controls by ID and insert the click-to-dial
	/// submenu into a contact context menu.
	/// </summary>
	internal class OutlookMenuHelper
	{
		/// <summary>
		/// Tries to find a command bar with the specified ID in the specified CommandBars collection
		/// </summary>
		/// <param name="id">ID of the command bar to find</param>
		/// <param name="commandBars">CommandBars object to search in</param>
		/// <returns>the CommandBar with the specified ID or null if it doesn't exist in the list</returns>
		internal static CommandBar FindControl(int id, CommandBars commandBars)
		{
			// Walking the COM collection can throw. Any failure is logged and treated like a miss,
			// returning null. The first bar with a matching Id wins.
			try
			{
				foreach (CommandBar commandBar in commandBars)
				{
					if (commandBar.Id == id)
						return commandBar;
				}
			}
			catch(System.Exception exc)
			{
                LogHelper.Log("Outlook Add-in.log", "Error finding control in CommandBars: ", exc);
			}
			return null;
		}

		/// <summary>
		/// Tries to find a control with the specified control ID in the specified CommandBar
		/// </summary>
		/// <param name="id">Control ID of the control to find</param>
		/// <param name="commandBar">CommandBar object to search in</param>
		/// <returns>the CommandBarControl that matches the criteria or null if control doesn't exist in the CommandBar</returns>
		internal static CommandBarControl FindControl(int id, CommandBar commandBar)
		{
			// A failure while walking the controls is logged and returns null, so callers cannot
			// tell an error from a missing control.
			try
			{
				foreach (CommandBarControl control in commandBar.Controls)
				{
					if (control.Id == id)
						return control;
				}
			}
			catch(System.Exception exc)
			{
                LogHelper.Log("Outlook Add-in.log", "Error finding control in CommandBar: ", exc);
			}
			return null;
		}

		/// <summary>
		/// Tries control ID 568 first and falls back to 30173, returning null when the bar has
		/// neither. The control found marks where the submenu is inserted.
		/// </summary>
		internal static CommandBarControl GetCallContactMenuControl(CommandBar menu)
		{
			CommandBarControl res = FindControl(568, menu);
			if (res == null)
			{
				res = FindControl(30173, menu);
			}
			return res;
		}

		/// <summary>
		/// Adds click to dial to context menu
		/// </summary>
		/// <param name="arrayList">Array list to work with</param>
		/// <param name="menu">Context menu to add click2dial to</param>
		/// <param name="contactItem">Selected contact item</param>
		internal static void AddClickToDialMenu(ArrayList arrayList, CommandBar menu, ContactItem contactItem)
		{
			CommandBarControl moreControl = GetCallContactMenuControl(menu);


			// Without that control nothing is added, and the list is left as it was.
			if (moreControl != null)
			{
				// Without this, sometimes duplicate menu items appear.
				// Some sort of a side effect of other products further
				// extending the menu.
				// Duplicates were appearing both in inspector and
				// context menu
				arrayList.Clear();

				// The menu, the popup and its child bar are all kept in this list, which is
				// disposed after the event.
				arrayList.Add(menu);
				// Reset rebuilds the bar's controls, so the control is looked up again rather than
				// reusing the reference found before the reset.
				menu.Reset();
				moreControl = GetCallContactMenuControl(menu);

				//lift the no-customize protection to allow adding items to the list
				MsoBarProtection prot = menu.Protection;
				// The original protection is saved in prot so it can be put back once the items
				// are added.
				if ((prot & MsoBarProtection.msoBarNoCustomize) != 0)
				{
					// Only the no-customize bit is cleared; any other protection bits stay set.
					menu.Protection = menu.Protection & ~MsoBarProtection.msoBarNoCustomize;
				}
				//adding sub menu
				CommandBarPopup Popup = menu.Controls.Add(MsoControlType.msoControlPopup, System.Type.Missing, "BRIVOLIA", moreControl.Index + 1, true) as CommandBarPopup;
				//adding to the arraylist which will disposed after the event
				arrayList.Add(Popup);
                Popup.Caption = LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.MainMenu");
				Popup.TooltipText = LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.MainMenuTooltip");
				Popup.Visible = true;
				// The tag repeats the parameter string passed to Controls.Add for this popup.
				Popup.Tag = "BRIVOLIA";
				Popup.Enabled = true;
				//can be used to custimize the placement of sub menu
				Popup.Priority = 1;
				//Get the child menu of the popup
				CommandBar child = Popup.CommandBar;
				arrayList.Add(child);

				// Keep track of if our numbers are valid
				int workingLinks = 0;

                // Sixteen phone fields are offered. Each call's return value is summed into
                // workingLinks, which decides below whether the no-numbers item is added.
                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Business"),
                    contactItem.BusinessTelephoneNumber,
                    ObraNex.Properties.Resources.BusinessPhone,
                    ObraNex.Properties.Resources.BusinessPhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Home"),
                    contactItem.HomeTelephoneNumber,
                    ObraNex.Properties.Resources.HomePhone,
                    ObraNex.Properties.Resources.HomePhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Mobile"),
                    contactItem.MobileTelephoneNumber,
                    ObraNex.Properties.Resources.MobilePhone,
                    ObraNex.Properties.Resources.MobilePhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Other"),
                    contactItem.OtherTelephoneNumber,
                    ObraNex.Properties.Resources.OtherPhone,
                    ObraNex.Properties.Resources.OtherPhoneMask);

                // Assistant and the fields after it have no icons of their own and reuse one of
                // the four bundled icon and mask pairs.
                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Assistant"),
                    contactItem.AssistantTelephoneNumber,
                    ObraNex.Properties.Resources.BusinessPhone,
                    ObraNex.Properties.Resources.BusinessPhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Business_2"),
                    contactItem.Business2TelephoneNumber,
                    ObraNex.Properties.Resources.BusinessPhone,
                    ObraNex.Properties.Resources.BusinessPhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Business_Fax"),
                    contactItem.BusinessFaxNumber,
                    ObraNex.Properties.Resources.BusinessPhone,
                    ObraNex.Properties.Resources.BusinessPhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Callback"),
                    contactItem.CallbackTelephoneNumber,
                    ObraNex.Properties.Resources.BusinessPhone,
                    ObraNex.Properties.Resources.BusinessPhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Car"),
                    contactItem.CarTelephoneNumber,
                    ObraNex.Properties.Resources.MobilePhone,
                    ObraNex.Properties.Resources.MobilePhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Home_2"),
                    contactItem.Home2TelephoneNumber,
                    ObraNex.Properties.Resources.HomePhone,
                    ObraNex.Properties.Resources.HomePhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Home_Fax"),
                    contactItem.HomeFaxNumber,
                    ObraNex.Properties.Resources.HomePhone,
                    ObraNex.Properties.Resources.HomePhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.ISDN"),
                    contactItem.ISDNNumber,
                    ObraNex.Properties.Resources.BusinessPhone,
                    ObraNex.Properties.Resources.BusinessPhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Other_Fax"),
                    contactItem.OtherFaxNumber,
                    ObraNex.Properties.Resources.OtherPhone,
                    ObraNex.Properties.Resources.OtherPhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Pager"),
                    contactItem.PagerNumber,
                    ObraNex.Properties.Resources.MobilePhone,
                    ObraNex.Properties.Resources.MobilePhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Primary"),
                    contactItem.PrimaryTelephoneNumber,
                    ObraNex.Properties.Resources.BusinessPhone,
                    ObraNex.Properties.Resources.BusinessPhoneMask);

                workingLinks += ObraNex.ThisApplication.AddClickToDialToInspector(arrayList, child,
                    LocalizedResourceManager.GetString("Microsoft Outlook Plugin", "OutlookAddin.ClickToDial.Telex"),
                    contactItem.TelexNumber,
                    ObraNex.Properties.Resources.BusinessPhone,
                    ObraNex.Properties.Resources.BusinessPhoneMask);

				// If number of working links is zero, tell the user
				// we couldn't find any valid phone numbers
				if(workingLinks == 0)
				{
                    ObraNex.ThisApplication.AddNoClickToDialToInspector(arrayList, child);
				}

				// Protection is written back only when the no-customize bit was set on entry,
				// restoring the saved value; a menu that already allowed customization is not
				// touched.
				if ((prot & MsoBarProtection.msoBarNoCustomize) != 0)
				{
					menu.Protection = prot;
				}
			}
		}
    }
}
