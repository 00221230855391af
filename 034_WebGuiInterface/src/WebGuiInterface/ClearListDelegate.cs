/*
 * Parameterless callback type named ClearListDelegate that returns nothing.
 */
namespace WebGuiInterface
{
    public delegate void ClearListDelegate();
}
