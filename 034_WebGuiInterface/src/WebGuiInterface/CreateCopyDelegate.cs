/*
 * Callback type that takes copyName and the useAlternate flag and returns nothing.
 */
namespace WebGuiInterface
{
    public delegate void CreateCopyDelegate(string copyName, bool useAlternate);
}
