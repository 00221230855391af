/*
 * Save operation kinds: DafaultValue 0, SaveAdvFwRules 1, SaveExtHours 2.
 */
namespace AssistantClient.Web.Models.MyPhone.Enums
{
    public enum SaveOpType : int
    {
        DafaultValue = 0,

        SaveAdvFwRules = 1,

        SaveExtHours = 2
    }
}
