using System.Windows.Forms;

namespace _welriRen
{
    /// <summary>
    /// SIP domain page. MainForm declares it but builds none (the SIP domain is the local IP,
    /// MainForm.SipDomainServer), so it lists no page of its own.
    /// </summary>
    public class SipDomainControl : WizardControl
    {
    }
}
