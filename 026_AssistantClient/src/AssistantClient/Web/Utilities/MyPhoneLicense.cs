/*
 * License levels stored in a byte and numbered by order: Free 0, MyPhone 1, CallCenter 2.
 */
namespace AssistantClient.Web.Utilities
{
    public enum MyPhoneLicense : byte
    {
        Free,
        MyPhone,
        CallCenter
    }
}
