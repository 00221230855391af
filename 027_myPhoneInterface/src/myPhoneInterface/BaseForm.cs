/*
 * Base form that translates its visible texts through Language.GetTranslation when it loads.
 * OnLoad passes each top-level control to TranslateControl, which recurses into children and
 * chooses what to translate by the control's runtime type name. It then translates the form title.
 * TranslateMenu handles menu trees separately and is not called from OnLoad.
 */
using myPhoneInterface.Base_Controls;
using Gizmox.WebGUI.Forms;
using System;

namespace myPhoneInterface
{
	public class BaseForm : Form
	{
		public BaseForm()
			: base()
		{
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			foreach (System.Windows.Forms.Control ctrl in this.Controls)
			{
				TranslateControl(ctrl, this);
			}
		
			this.Text = Language.GetTranslation(this.Text);
		}

		public static void TranslateControl(System.Windows.Forms.Control control, System.Windows.Forms.Control baseControls)
		{
			// Matching uses the exact type name, so a subclass with another name falls to the
			// default branch.
			switch (control.GetType().Name)
			{
				case "TreeView":
				case "ComboBox":
				case "TextBox":
					// Returning here skips these controls and all their children; the other return
					// cases below also stop recursion.
					return;
				case "ListView":
					ListView lview = control as ListView;
					foreach (System.Windows.Forms.ColumnHeader ch in lview.Columns)
					{
						ch.Text = Language.GetTranslation(ch.Text);
					}
					return;
				case "PictureBox":
					// baseControls is passed unchanged through the recursion, so a ToolTip in its
					// Tag serves picture boxes at any depth; the picture box's Text becomes the
					// translated tooltip.
					if (baseControls.Tag != null && baseControls.Tag is ToolTip)
					{
						(baseControls.Tag as ToolTip).SetToolTip(control, Language.GetTranslation(control.Text));
					}
					return;
				case "DataGridView":
					DataGridView dataGridView = control as DataGridView;
					foreach (System.Windows.Forms.DataGridViewColumn dataGridViewColumn in dataGridView.Columns)
					{
						dataGridViewColumn.HeaderText = Language.GetTranslation(dataGridViewColumn.HeaderText);
					}
					return;
				case "ToolBar":
					ToolBar tb = control as ToolBar;
					if(tb != null)
						foreach (ToolBarButton tbb in tb.Buttons)
						{
							tbb.Text = Language.GetTranslation(tbb.Text);
						}
					break;
				case "GroupBox":
				case "TabPage":
					control.Text = Language.GetTranslation(control.Text);
					break;
				// Panels keep their own text, but their children are still translated.
				case "Panel":
					break;
				default:
					control.Text = Language.GetTranslation(control.Text);
					break;
			}
		
			// Reached only by cases that break, not by those that return.
			foreach (System.Windows.Forms.Control childCtrl in control.Controls)
			{
				TranslateControl(childCtrl, baseControls);
			}
		}
		
		public void TranslateMenu(MenuItemCollection menuItems)
		{
			foreach (MenuItem menu in menuItems)
			{
				menu.Text = Language.GetTranslation(menu.Text);
				// Recurses only into items that have submenus.
				if (menu.MenuItems.Count > 0)
				{
					TranslateMenu(menu.MenuItems);
				}
			}
		}
	}
}
