/*
 * Callback type that receives an Extension together with a DeviceInfo.
 */
namespace WebGuiInterface.user_controls
{
    using global::System;
    using global::System.Collections.Generic;
    using SOLLAVEX.Configuration;

    public delegate void ExtSelectedDlg(Extension selExt, DeviceInfo devInfo);
}
