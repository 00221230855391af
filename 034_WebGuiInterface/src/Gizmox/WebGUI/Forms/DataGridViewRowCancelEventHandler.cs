namespace Gizmox.WebGUI.Forms
{
    using System.Windows.Forms;

	/// <summary>
	/// Represents the method that handles row cancel events in the <see cref="T:System.Windows.Forms.DataGridView"></see> control.
	/// </summary>
	public delegate void DataGridViewRowCancelEventHandler(object sender, DataGridViewRowCancelEventArgs e);
}
