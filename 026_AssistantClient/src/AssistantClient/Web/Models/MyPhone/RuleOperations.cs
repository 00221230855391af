/*
 * Internal rule-change kinds with fixed values from None 0 to Insert 3.
 */
namespace AssistantClient.Web.Models.MyPhone
{
    internal enum RuleOperations : int
    {
        None = 0,
        Update = 1,
        Delete = 2,
        Insert = 3
    }
}
