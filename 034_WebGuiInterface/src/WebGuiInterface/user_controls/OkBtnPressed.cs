/*
 * Callback type that receives a list of strings.
 */
namespace WebGuiInterface.user_controls
{
    using global::System;
    using global::System.Collections.Generic;

    public delegate void OkBtnPressed(List<string> list);
}
