/*
 * Extension profile ids: None is -1, then Available 0 through Custom2 4.
 */
namespace AssistantClient.Web.Models.MyPhone.Enums
{
    public enum ExtProfileID: int
    {
        None = -1,
        Available = 0,
        Away = 1,
        OOO = 2,
        Custom1 = 3,
        Custom2 = 4
    }
}
