/*
 * Enumerates four outbound rule kinds, VoipProvider=0 through Outbound=3.
 */
namespace WebGuiInterface
{
    public enum OutboundRuleType
    {
        VoipProvider,
        Gateway,
        Bridge,
        Outbound,
    }
}
