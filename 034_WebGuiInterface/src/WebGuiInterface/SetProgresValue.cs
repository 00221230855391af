/*
 * Callback type that receives a single int value.
 */
namespace WebGuiInterface
{
    public delegate void SetProgresValue(int value);
}
