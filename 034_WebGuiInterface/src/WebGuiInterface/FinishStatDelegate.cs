/*
 * Callback type carrying a status string, an Exception and a list of Extension objects.
 */
namespace WebGuiInterface
{
    using global::System;
    using global::System.Collections.Generic;
    using SOLLAVEX.Configuration;

    public delegate void FinishStatDelegate(string status, Exception ex, List<Extension> extList);
}
