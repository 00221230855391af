/*
 * Sorts ListView items by the OutboundRule held in each item's Tag, leaving the actual ordering to
 * OutboundComparer.OutboundRuleComparer.
 */
using System.Collections;
using System.Windows.Forms;
using SOLLAVEX.Configuration;
using WebGuiInterface;


namespace WebGuiInterface.ItemsView
{
    public class OutboundListComparer : IComparer
    {
        #region IComparer Members

        int IComparer.Compare(object x, object y)
        {

            OutboundRule rule1 = (x as ListViewItem).Tag as OutboundRule;
            OutboundRule rule2 = (y as ListViewItem).Tag as OutboundRule;

            return OutboundComparer.OutboundRuleComparer(rule1, rule2);

        }

        #endregion

    }
}
