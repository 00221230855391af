/*
 * Holds data about one phone in public fields: IP address, name, port, registrar record and
 * template. The constructor sets only Port and PhName to empty strings, so the other three fields
 * start null.
 */
using System.Windows.Forms;
using SOLLAVEX.Configuration;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using WebGuiInterface.ItemsView;
using WebGuiInterface.Base_Controls;

namespace WebGuiInterface
{
    class PhoneItemTag
    {
        public string IpAddress;
        public string PhName;
        public string Port;
        public RegistrarRecord RegRecord;
        public SOLLAVEX.Configuration.Templates.PhoneTemplate PhTemplate;

        public PhoneItemTag()
        {
           Port = string.Empty;
           PhName = string.Empty;
        }
    }
}
