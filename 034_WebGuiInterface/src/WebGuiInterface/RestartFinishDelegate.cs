/*
 * Parameterless callback type named RestartFinishDelegate that returns nothing.
 */
namespace WebGuiInterface
{
    public delegate void RestartFinishDelegate();
}
