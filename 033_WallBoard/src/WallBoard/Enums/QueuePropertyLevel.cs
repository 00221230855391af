/*
 * Four ordered levels, Green through Red, with underlying values 0 to 3.
 */
namespace WallBoard.Enums
{
    public enum QueuePropertyLevel
    {
        Green,
        Yellow,
        Orange,
        Red,
    }
}
