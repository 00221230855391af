/*
 * Supplies non-generic IComparer classes that order Gateway, RingGroup and Queue objects by their
 * Name, using culture-aware string CompareTo, for sorting calls that take an IComparer. It also
 * declares DidListTag, a struct that pairs an ExternalLine with an ExternalLineRule.
 */
namespace WebGuiInterface
{
    using Gizmox.WebGUI.Common;
    using Gizmox.WebGUI.Forms;

    using System;
    using System.Collections;

    using SOLLAVEX.Configuration;
   
    public class GatewayComparer : IComparer
    {
        int IComparer.Compare(object x, object y)
        {
            // Each argument must be a Gateway, and x must have a non-null Name. Any other type
            // becomes null through as and throws NullReferenceException.
            return (x as SOLLAVEX.Configuration.Gateway).Name.CompareTo((y as SOLLAVEX.Configuration.Gateway).Name);
        }
    }

    public class RingGroupComp : IComparer
    {
        int IComparer.Compare(Object x, Object y)
        {
            return (x as SOLLAVEX.Configuration.RingGroup).Name.CompareTo((y as SOLLAVEX.Configuration.RingGroup).Name);
        }
    }

    public class QueueComp : IComparer
    {
        int IComparer.Compare(Object x, Object y)
        {
            return (x as SOLLAVEX.Configuration.Queue).Name.CompareTo((y as SOLLAVEX.Configuration.Queue).Name);
        }
    }
}

namespace WebGuiInterface.ItemsView
{
    using SOLLAVEX.Configuration;
    struct DidListTag
    {
        public DidListTag(ExternalLine line, ExternalLineRule lineRule)
        {
            extLine = line;
            extLineRule = lineRule;
        }

        public ExternalLine extLine;
        public ExternalLineRule extLineRule;
    }
}
