/*
 * Orders phone, gateway and VoIP provider templates by Name using string.Compare, which is
 * culture-sensitive and case-sensitive and sorts a null name before any other; a null template
 * argument throws.
 */
using System;
using System.Collections.Generic;

namespace SOLLAVEX.Configuration.Templates
{
    class Comparer :
        IComparer<PhoneTemplate>,
        IComparer<GatewayTemplate>,
        IComparer<VoipProviderTemplate>
    {
        public virtual int Compare(VoipProviderTemplate x, VoipProviderTemplate y)
        {
            return string.Compare(x.Name, y.Name);
        }

        public virtual int Compare(GatewayTemplate x, GatewayTemplate y)
        {
            return String.Compare(x.Name, y.Name);
        }

        public virtual int Compare(PhoneTemplate x, PhoneTemplate y)
        {
            return string.Compare(x.Name, y.Name);
        }
    }
}
