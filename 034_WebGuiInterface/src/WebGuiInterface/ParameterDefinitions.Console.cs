using SOLLAVEX.Configuration;

namespace WallBoard.Utils
{
    /// <summary>
    /// The table entry only the console reads (the extension's caller-ID option).
    /// </summary>
    public partial class ParameterDefinitions
    {
        public static ParameterObj HideCallerIDInfo = new ParameterObj("HIDECALLERID", "Hide caller ID", ParameterType.String, "0");
    }
}
