/*
 * Pairs a call destination with a flag for looking up its contact; the constructor sets both.
 */
namespace SOLLAVEX.CRM
{
    public class CallRequestInfo
    {
        public string Destination;
        public bool LookupContact;
        public CallRequestInfo(string destination, bool lookupContact)
        {
            Destination = destination;
            LookupContact = lookupContact;
        }
    }
}
