/*
 * Callback type that hands over a single PromptSet.
 */
namespace WebGuiInterface
{
    using global::System;
    using global::System.Collections.Generic;
    using SOLLAVEX.Configuration;

    public delegate void ManagePromptDelegate(PromptSet promptSet);
}
