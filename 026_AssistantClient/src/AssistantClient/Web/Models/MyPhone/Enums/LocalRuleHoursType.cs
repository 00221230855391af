/*
 * Local rule hour options with explicit values from DefaultValue 0 to
 * OutOfSpecificHoursIncludingHolidays 7, so reordering members keeps their numbers.
 */
namespace AssistantClient.Web.Models.MyPhone.Enums
{
    public enum LocalRuleHoursType : int
    {
        DefaultValue = 0,

        AllHours = 1,

        OfficeHours = 2,

        OutOfOfficeHours = 3,

        SpecificHours = 4,

        SpecificHoursExcludingHolidays = 5,

        OutOfSpecificHours = 6,

        OutOfSpecificHoursIncludingHolidays = 7
    }
}
