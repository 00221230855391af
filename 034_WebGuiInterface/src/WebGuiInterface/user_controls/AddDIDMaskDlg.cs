/*
 * Collects one DID mask, checks it and hands it to the caller through the OkPressed event before
 * closing. The OK handler trims the text, strips asterisks and splits it on commas or semicolons;
 * each part must be numeric or a space-separated list of numeric values, and any failure marks the
 * text box and shows a translated error. A mask already in the list box given to the constructor
 * is rejected as a duplicate. With no OkPressed subscriber, OK closes the dialog without any
 * check.
 */
using Microsoft.VisualBasic;
using WebGuiInterface.Base_Controls;
using System;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;

namespace WebGuiInterface.user_controls
{
    public partial class AddDIDMaskDlg: BaseForm
    {
        public delegate void OkBtnPressed( string mask );
        public event OkBtnPressed OkPressed;
        private ListBox _didListBox;

        /// <summary>
        /// The list box is only read here, for the duplicate check in okButton_Click.
        /// </summary>
        public AddDIDMaskDlg( ListBox lisBox )
        {
            InitializeComponent();
            _didListBox = lisBox;
            this.Tag = toolTip1;
            maskTextBox.Focus();
        }

        void okButton_Click(object sender, EventArgs e)
        {
            if( OkPressed != null )
            {
                string mask = maskTextBox.Text.Trim();
                if (mask == string.Empty)
                {
                    Utilities.SetError(maskTextBox, maskLabel);
                    MessageBox.Show( Language.GetTranslation( "editvoipprov.srcid.srcidenterror" ), Language.GetTranslation( "BRIVOLIA Interface" ), MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }
                // Example: "12*,300 399" becomes "12" and "300 399"; the first passes as numeric,
                // the second as a range of two numeric values. Empty parts, as from "12,,13", are
                // skipped.
                string[] masks = mask.Replace("*", "").Split(new char[] { ',', ';' });
                foreach (string s in masks)
                {
                    if (s != string.Empty && s.Trim().Contains(" ")) //Range of numbers
                    {
                        string[] rng = s.Trim().Split(" ".ToCharArray());
                        foreach (string rn in rng)
                        {
                            if (!Information.IsNumeric(rn.Trim()))
                            {
                                Utilities.SetError(maskTextBox, maskLabel);
                                MessageBox.Show(Language.GetTranslation("editvoipprov.srcid.srcidenterror"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                        }
                    }
                    else if (s != string.Empty && !Information.IsNumeric(s.Trim()))
                    {
                        Utilities.SetError(maskTextBox, maskLabel);
                        MessageBox.Show(Language.GetTranslation("editvoipprov.srcid.srcidenterror"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                Utilities.ClearError(maskTextBox, maskLabel);
                foreach (object item in _didListBox.Items)
                {
                    // Compares the trimmed mask, asterisks included, exactly against each item's
                    // text.
                    if (item.ToString().Equals(mask))
                    {
                        MessageBox.Show(Language.GetTranslation("editvoipprov.srcid.srcid_gb.didadderr"), Language.GetTranslation("BRIVOLIA Interface"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                // Each rejection returns before this point, so the dialog stays open for
                // correction.
                OkPressed( mask );
            }
            this.Close();
        }

        void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void okButton_KeyDown(object objSender, System.Windows.Forms.KeyEventArgs objArgs)
        {
            this.okButton_Click(null, EventArgs.Empty);
        }
    }
}
