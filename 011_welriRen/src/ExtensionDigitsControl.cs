/*
 * Keeps the length check and the state change apart. ValidatePage only checks the typed value.
 * FinalizeNext stores it and clears stale extensions, so the stored length changes only when the
 * user moves on. _digits starts at 3, matching the text box default, and ExtensionDigits reports
 * that stored value, not the typed text.
 */
using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// Wizard page for the length of the extension numbers (2 to 5 digits, 3 by default). A
    /// changed length drops the extensions already entered, as their numbers no longer fit.
    /// </summary>
    public class ExtensionDigitsControl : WizardControl
    {
        MainForm _main;
        private TextBox DigitsTextBox;
        private int _digits = 3;

        public ExtensionDigitsControl(Control parent, MainForm mainform)
        {
            GroupBox box = CreatePage("extensiondigits.label.title", "Extension Digits",
                "extensiondigits.label.text", "Enter the number of digits of the extension numbers (2 to 5).");
            DigitsTextBox = AddField(box, 0, "extensiondigits.label.digits", "Number of digits");
            // A single character is enough, since the range check accepts only 2 to 5.
            DigitsTextBox.MaxLength = 1;
            DigitsTextBox.Text = "3";
            this.Parent = parent;
            _main = mainform;
            this.Dock = DockStyle.Fill;
        }

        public int ExtensionDigits
        {
            get { return _digits; }
        }

        public override bool ValidatePage()
        {
            int digits = Program.StringToInt(DigitsTextBox.Text);
            // Parsed through Program.StringToInt; values such as 1 or 7 fall outside the range and
            // fail here.
            if (digits < 2 || digits > 5)
                return Fail("extensiondigits.msg.range", DigitsTextBox);
            return true;
        }

        public override bool FinalizeNext()
        {
            int digits = Program.StringToInt(DigitsTextBox.Text);
            // Extensions are dropped only when the length really changes and some exist. Going
            // from 3 to 4 with extensions 100 and 101 removes both, while confirming 3 again keeps
            // them.
            if (digits != _digits && _main.Extensions.Count > 0)
                _main.ClearExtensions();
            // Stored after the comparison above, so that comparison sees the previous length.
            _digits = digits;
            return true;
        }

        public override void SetFocus()
        {
            DigitsTextBox.Focus();
        }
    }
}
