// Stands in for the Visual WebGUI event interface: an event sent to a component, named by Type.
namespace Gizmox.WebGUI.Common.Interfaces
{
    public interface IEvent
    {
        string Type { get; }
    }
}
