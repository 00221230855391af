/*
 * Lists three kinds of change event: insert, update and delete.
 */
namespace QStatProcessor
{
    internal enum OmEvType
    {
        Insert,
        Update,
        Delete
    }
}
