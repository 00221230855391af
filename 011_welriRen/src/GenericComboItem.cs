/*
 * Pairs a display string with an arbitrary value, so a list control shows the text while the value
 * stays attached to the item.
 */
namespace _welriRen
{
    class GenericComboItem
    {
        public string displayText;
        public object value;
        public GenericComboItem(string displText, object val)
        {
            displayText = displText;
            value = val;
        }

        public override string ToString()
        {
            return displayText;
        }
    }
}
