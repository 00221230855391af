// Stands in for the Visual WebGUI session: on the desktop there is one user, so one session for the
// whole program (see WGXContext.Session).
namespace Gizmox.WebGUI.Common.Interfaces
{
    public interface ISession
    {
        object this[string name] { get; set; }

        bool IsLoggedOn { get; set; }

        string SessionID { get; }

        void Remove(string name);
    }
}
