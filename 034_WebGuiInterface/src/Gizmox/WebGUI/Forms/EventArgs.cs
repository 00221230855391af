// Stand in for the Visual WebGUI event data and item types. Each is the Windows Forms type of the
// same name, so handlers written for either take them; the adapter's controls raise their own events
// with these.
using F = System.Windows.Forms;

namespace Gizmox.WebGUI.Forms
{
    public class KeyPressEventArgs : F.KeyPressEventArgs
    {
        public KeyPressEventArgs(char keyChar) : base(keyChar) { }
    }

    public class KeyEventArgs : F.KeyEventArgs
    {
        public KeyEventArgs(F.Keys keyData) : base(keyData) { }
    }

    public class MouseEventArgs : F.MouseEventArgs
    {
        public MouseEventArgs(F.MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
    }

    public class TreeViewEventArgs : F.TreeViewEventArgs
    {
        public TreeViewEventArgs(F.TreeNode node, F.TreeViewAction action) : base(node, action) { }
    }

    public class TreeViewCancelEventArgs : F.TreeViewCancelEventArgs
    {
        public TreeViewCancelEventArgs(F.TreeNode node, bool cancel, F.TreeViewAction action) : base(node, cancel, action) { }
    }

    public class ItemCheckEventArgs : F.ItemCheckEventArgs
    {
        public ItemCheckEventArgs(int index, F.CheckState newCheckValue, F.CheckState currentValue) : base(index, newCheckValue, currentValue) { }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class LinkLabelLinkClickedEventArgs : F.LinkLabelLinkClickedEventArgs
    {
        public LinkLabelLinkClickedEventArgs(F.LinkLabel.Link link, F.MouseButtons button) : base(link, button) { }
    }

    public class DataGridViewCellEventArgs : F.DataGridViewCellEventArgs
    {
        public DataGridViewCellEventArgs(int columnIndex, int rowIndex) : base(columnIndex, rowIndex) { }
    }

    public class DataGridViewCellValueEventArgs : F.DataGridViewCellValueEventArgs
    {
        public DataGridViewCellValueEventArgs(int columnIndex, int rowIndex) : base(columnIndex, rowIndex) { }
    }

    public delegate void DataGridViewCellValueEventHandler(object sender, DataGridViewCellValueEventArgs e);

    public class DataGridViewRowCancelEventArgs : F.DataGridViewRowCancelEventArgs
    {
        public DataGridViewRowCancelEventArgs(F.DataGridViewRow row) : base(row) { }
    }

    public class ListViewItem : F.ListViewItem, System.IDisposable
    {
        /// <summary>Takes the item out of its list.</summary>
        public void Dispose()
        {
            this.Remove();
        }

        public ListViewItem() { }
        public ListViewItem(string text) : base(text) { }
        public ListViewItem(string[] items) : base(items) { }
        public ListViewItem(string text, int imageIndex) : base(text, imageIndex) { }
    }

    /// <summary>
    /// The adapter's grid takes this row as its template, so the rows it makes are of this type.
    /// </summary>
    public class DataGridViewRow : F.DataGridViewRow
    {
    }

    public class DataGridViewCellStyle : F.DataGridViewCellStyle
    {
    }
}
