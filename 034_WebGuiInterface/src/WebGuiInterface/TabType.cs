namespace WebGuiInterface
{
    /// <summary>Tab indexes of the advanced settings screen (AdvancedOptions), in its tab order.</summary>
    public enum TabType
    {
        general = 0,
        dsCodes = 1,
        exch = 2,
        confExt = 3,
        security = 4,
        hack = 5,
        blacklist = 6,
        parameters = 7,
        cdr = 8,
    }

    /// <summary>Tenant index the settings hub opens with (nothing selected in it).</summary>
    public static class S_TABS
    {
        public const int SETTINGS = 0;
    }
}
