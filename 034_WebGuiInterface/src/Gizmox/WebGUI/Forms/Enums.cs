/*
 * Exposes the web option names as static properties on empty structs. Each property returns the
 * matching System.Windows.Forms enum value, so code written with the web names, such as
 * ComboBoxStyle.DropDownList, assigns straight to the Windows Forms properties of the adapter's
 * controls. F is the alias for System.Windows.Forms used by every mapping. Only LinkWindowStyle,
 * at the end, is a real enum with values of its own.
 */
using F = System.Windows.Forms;

namespace Gizmox.WebGUI.Forms
{
    // Like the option sets in SortOrder.cs: each name returns the Windows Forms value it stands for.

    public struct ComboBoxStyle
    {
        /// <summary>
        /// Only the drop-down-list style is offered, so any other web style name used against this
        /// struct does not compile.
        /// </summary>
        public static F.ComboBoxStyle DropDownList { get { return F.ComboBoxStyle.DropDownList; } }
    }

    public struct DataGridViewColumnSortMode
    {
        public static F.DataGridViewColumnSortMode Automatic { get { return F.DataGridViewColumnSortMode.Automatic; } }
        public static F.DataGridViewColumnSortMode NotSortable { get { return F.DataGridViewColumnSortMode.NotSortable; } }
        public static F.DataGridViewColumnSortMode Programmatic { get { return F.DataGridViewColumnSortMode.Programmatic; } }
    }

    public struct DataGridViewSelectionMode
    {
        /// <summary>
        /// Each getter returns the Windows Forms value, so comparing one of these names with a
        /// grid's SelectionMode works without conversion.
        /// </summary>
        public static F.DataGridViewSelectionMode CellSelect { get { return F.DataGridViewSelectionMode.CellSelect; } }
        public static F.DataGridViewSelectionMode FullColumnSelect { get { return F.DataGridViewSelectionMode.FullColumnSelect; } }
        public static F.DataGridViewSelectionMode FullRowSelect { get { return F.DataGridViewSelectionMode.FullRowSelect; } }
    }

    public struct DataGridViewHeaderBorderStyle
    {
        public static F.DataGridViewHeaderBorderStyle Raised { get { return F.DataGridViewHeaderBorderStyle.Raised; } }
    }

    public struct DataGridViewAutoSizeColumnsMode
    {
        public static F.DataGridViewAutoSizeColumnsMode Fill { get { return F.DataGridViewAutoSizeColumnsMode.Fill; } }
    }

    public struct DataGridViewEditMode
    {
        public static F.DataGridViewEditMode EditProgrammatically { get { return F.DataGridViewEditMode.EditProgrammatically; } }
    }

    public struct DataGridViewColumnHeadersHeightSizeMode
    {
        public static F.DataGridViewColumnHeadersHeightSizeMode EnableResizing { get { return F.DataGridViewColumnHeadersHeightSizeMode.EnableResizing; } }
    }

    public struct DataGridViewRowHeadersWidthSizeMode
    {
        public static F.DataGridViewRowHeadersWidthSizeMode EnableResizing { get { return F.DataGridViewRowHeadersWidthSizeMode.EnableResizing; } }
    }

    public struct DataGridViewCellBorderStyle
    {
        public static F.DataGridViewCellBorderStyle None { get { return F.DataGridViewCellBorderStyle.None; } }
    }

    public struct DataGridViewContentAlignment
    {
        public static F.DataGridViewContentAlignment MiddleLeft { get { return F.DataGridViewContentAlignment.MiddleLeft; } }
    }

    /// <summary>
    /// Names the SplitContainer panel that keeps its size when the container is resized; None lets
    /// both panels scale.
    /// </summary>
    public struct FixedPanel
    {
        public static F.FixedPanel None { get { return F.FixedPanel.None; } }
        public static F.FixedPanel Panel1 { get { return F.FixedPanel.Panel1; } }
        public static F.FixedPanel Panel2 { get { return F.FixedPanel.Panel2; } }
    }

    /// <summary>Where Link.Open shows an address: Blank a new window, Normal the same.</summary>
    public enum LinkWindowStyle
    {
        /// <summary>
        /// Normal is the first member and so has the value 0, which is also what an unset
        /// LinkWindowStyle field holds.
        /// </summary>
        Normal,
        Blank,
    }
}
