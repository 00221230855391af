/*
 * Parameterless callback type named TimerDelegate that returns nothing.
 */
namespace WebGuiInterface
{
    public delegate void TimerDelegate();
}
