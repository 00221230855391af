using System.Collections;
using System.Linq;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>
    /// The web menu's item list, over the strip's live items: a MenuItems collection converts to
    /// it. It lists the menu items only; the separators a "-" item turned into are left out, as
    /// the web menu kept those as items of their own kind.
    /// </summary>
    public class MenuItemCollection : IEnumerable
    {
        private readonly System.Windows.Forms.ToolStripItemCollection items;

        public MenuItemCollection(System.Windows.Forms.ToolStripItemCollection items)
        {
            this.items = items;
        }

        public static implicit operator MenuItemCollection(System.Windows.Forms.ToolStripItemCollection items)
        {
            return new MenuItemCollection(items);
        }

        public int Count
        {
            get { return items.OfType<MenuItem>().Count(); }
        }

        public IEnumerator GetEnumerator()
        {
            return items.OfType<MenuItem>().ToList().GetEnumerator();
        }
    }
}
