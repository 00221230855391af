/*
 * Lists message box button sets, numbered implicitly from OK=0 to RetryCancel=5.
 */
namespace Gizmox.WebGUI.Forms
{
    public enum MessageBoxButtons
    {
        OK,
        OKCancel,
        AbortRetryIgnore,
        YesNoCancel,
        YesNo,
        RetryCancel,
    }
}
