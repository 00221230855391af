using System.Collections;
using System.Windows.Forms;

namespace WebGuiInterface.ItemsView
{
    // Implements the manual sorting of items by columns.
    public class InboundRuleComparer : IComparer
    {
        /// <summary>
        /// Compares two ListViewItems by the text of sub item 1, then by sub item 2; both items
        /// must have at least three sub items or SubItems throws.
        /// </summary>
        int IComparer.Compare(object x, object y)
        {
            var subItemIndex = 1; //we shoul take the port range
            var res = ((ListViewItem)x).SubItems[subItemIndex].Text.CompareTo(((ListViewItem)y).SubItems[subItemIndex].Text);

            // Sub item 1 is compared as plain text, so "9" sorts after "10"; only the tie-break
            // below accounts for length.
            if (res != 0)
                return res;

            //if the 2 ports are the same we should sort them
            //by the next port in range in ascending order
            //if the next range is 50000
            if (((ListViewItem) x).SubItems[subItemIndex + 1].Text.Length <  ((ListViewItem)y).SubItems[subItemIndex + 1].Text.Length)
                return -1;

            // A shorter text sorts first, so for digit-only text this gives numeric order, e.g.
            // "999" before "1000".
            if (((ListViewItem)x).SubItems[subItemIndex + 1].Text.Length > ((ListViewItem)y).SubItems[subItemIndex + 1].Text.Length)
                return 1;

            // Equal lengths fall back to text order, which matches numeric order for digits of the
            // same length.
            return ((ListViewItem) x).SubItems[subItemIndex + 1].Text.CompareTo(((ListViewItem) y).SubItems[subItemIndex + 1].Text);
        }
    }
}
