/*
 * Hosts one configuration control in a fixed-size dialog, above an OK and a Cancel button.
 * AddConfigurationControl must be called before the form is shown: it stores the control, sizes
 * the window around it and places the buttons in the strip below. Closing the form then saves or
 * discards the control's values, depending on the dialog result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SOLLAVEX.CRM
{
  /// <summary>
  /// Dialog around the configuration control: OK saves the control's values, Cancel reloads the stored ones.
  /// </summary>
  public class OutlookIntegrationConfigurationForm : Form
  {
    private OutlookIntegrationConfigurationControl configurationControl;
    private Button okButton = new Button();
    private Button cancelButton = new Button();

    public OutlookIntegrationConfigurationForm()
    {
      Text = "BRIVOLIA Outlook Integration";
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      StartPosition = FormStartPosition.CenterScreen;
      okButton.Text = "OK";
      okButton.DialogResult = DialogResult.OK;
      cancelButton.Text = "Cancel";
      cancelButton.DialogResult = DialogResult.Cancel;
      AcceptButton = okButton;
      CancelButton = cancelButton;
      Controls.Add(okButton);
      Controls.Add(cancelButton);
    }

    public void AddConfigurationControl(OutlookIntegrationConfigurationControl control)
    {
      configurationControl = control;
      control.Location = new Point(0, 0);
      Controls.Add(control);
      // The extra 40 pixels of height make a strip for the buttons, which sit 8 pixels below the
      // control and 12 pixels in from the right edge.
      ClientSize = new Size(control.Width, control.Height + 40);
      cancelButton.Location = new Point(ClientSize.Width - cancelButton.Width - 12, control.Height + 8);
      okButton.Location = new Point(cancelButton.Left - okButton.Width - 6, control.Height + 8);
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
      // Only an OK close saves; Cancel, Escape or the window's close box all end here and discard
      // the edits.
      if (DialogResult == DialogResult.OK) configurationControl.Save();
      else configurationControl.DiscardChanges();
      base.OnFormClosed(e);
    }
  }
}
