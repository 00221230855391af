/*
 * Callback type that receives an array of Group objects.
 */
namespace WebGuiInterface.user_controls
{
    using global::System;
    using global::System.Collections.Generic;
    using SOLLAVEX.Configuration;

    public delegate void OkBtnPressedDlg(Group[] list);
}
