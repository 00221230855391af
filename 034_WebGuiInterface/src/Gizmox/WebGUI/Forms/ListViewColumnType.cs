/*
 * Lists the column kinds a list view column can take, numbered implicitly from Text=0 to Custom=4.
 */
namespace Gizmox.WebGUI.Forms
{
    public enum ListViewColumnType
    {
        Text,
        Number,
        Date,
        Icon,
        Custom,
    }
}
