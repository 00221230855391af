/*
 * Sorts ListView items case-insensitively by the text of their second subitem (index 1).
 */
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace WebGuiInterface
{
	public class ExtItemsComparer : IComparer
	{
		#region IComparer Members

		int IComparer.Compare(object x, object y)
		{
            return string.Compare((x as ListViewItem).SubItems[1].Text, (y as ListViewItem).SubItems[1].Text,true);

		}

		#endregion
	}
}
