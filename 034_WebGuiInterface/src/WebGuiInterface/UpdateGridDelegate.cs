/*
 * Callback type that receives a byte array.
 */
namespace WebGuiInterface
{
    public delegate void UpdateGridDelegate(byte[] array);
}
