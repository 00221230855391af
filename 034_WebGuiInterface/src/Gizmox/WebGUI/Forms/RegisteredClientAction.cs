// Stands in for the Visual WebGUI client action: a script call registered on a control for the
// browser. The desktop has no browser side, so a control only keeps the value it is given.
namespace Gizmox.WebGUI.Forms
{
    public class RegisteredClientAction
    {
    }
}
