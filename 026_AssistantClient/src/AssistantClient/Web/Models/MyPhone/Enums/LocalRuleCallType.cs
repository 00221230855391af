/*
 * Call scopes for a local rule: DefaultValue 0, then AllCalls 1 to ExternalCallsOnly 3.
 */
namespace AssistantClient.Web.Models.MyPhone.Enums
{
    public enum LocalRuleCallType : int
    {
        DefaultValue = 0,
        AllCalls = 1,
        InternalCallsOnly = 2,
        ExternalCallsOnly = 3
    }
}
