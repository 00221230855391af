/*
 * Local rule conditions with explicit numbers, DefaultValue 0 followed by NoAnswer 1 through
 * BasedOnDID 6.
 */
namespace AssistantClient.Web.Models.MyPhone.Enums
{
    public enum LocalRuleConditionType : int
    {
        DefaultValue = 0,

        NoAnswer = 1,

        PhoneBusy = 2,

        PhoneNotRegistered = 3,

        ForwardAll = 4,

        BasedOnCallerID = 5,

        BasedOnDID = 6
    }
}
