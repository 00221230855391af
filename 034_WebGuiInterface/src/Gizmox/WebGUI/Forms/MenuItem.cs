/*
 * Tool strip menu item with web-style members. MenuItems exposes DropDownItems, so submenus are
 * built by adding to it. Setting Text to "-" swaps the item for a separator. Icon feeds the item's
 * Image, while Index, DragTargets and ClientAction hold fixed values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Gizmox.WebGUI.Common;
using Resources = Gizmox.WebGUI.Common.Resources;

namespace Gizmox.WebGUI.Forms 
{
    public class MenuItem : System.Windows.Forms.ToolStripMenuItem
    {
		 public Component[] DragTargets
        {
            get
            {
                return null;
            }

            set
            {
            }
        }
		public RegisteredClientAction ClientAction
        {
            get
            {
                return null ;
            }

            set
            {
            }
        }

        /// <summary>
        /// Setting converts the handle to an Image through an explicit conversion and displays it.
        /// Reading always gives null, not the handle that was set.
        /// </summary>
        public Resources.ResourceHandle Icon
        {
            get
            {
                return null;
            }
            set
            {
                
                this.Image = (System.Drawing.Image)value;
                return;
            }
        }

		/// <summary>
		/// Always reads 1; assignments are dropped.
		/// </summary>
		public Int32 Index
        {
            get
            {
                return 1;
            }
            set
            {

            }
        }

        public System.Windows.Forms.ToolStripItemCollection MenuItems
        {
            get
            {
                return this.DropDownItems;
            }
        }

		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
                // This works only once the item sits in a drop-down menu. Example: with [A, this,
                // B], the index is 1, so this item is removed and a separator is inserted at 1,
                // giving [A, separator, B]. In any other case the value is dropped and the old
                // text stays.
                if (value == "-")
                {
                    System.Windows.Forms.ToolStripDropDown item = this.Parent as System.Windows.Forms.ToolStripDropDownMenu;
                    if (item == null)
                    {
                        return;
                    }

                    int index = item.Items.IndexOf(this);
                    if (index == -1)
                    {
                        return;
                    }

                    item.Items.Remove(this);
                    item.Items.Insert(index, new System.Windows.Forms.ToolStripSeparator());
                }
                else
                {
                    base.Text = value;
                }
			}
		}
    }
}
