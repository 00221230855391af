/*
 * Holds one calendar list entry, a display text with a from and a to time; ToString returns only
 * the text, so a list that shows items by their string shows that text.
 */
using System;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    public struct CaledarListItem
    {
        public string displayText;
        public DateTime from;
        public DateTime to;

        public CaledarListItem(string displayText, DateTime from, DateTime to)
        {
            this.displayText = displayText;
            this.from = from;
            this.to = to;
        }

        public override string ToString()
        {
            return this.displayText;
        }

    }
}
