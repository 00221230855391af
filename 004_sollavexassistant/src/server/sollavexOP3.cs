/*
 * Declares a three-value notification kind and a set of fixed profile name strings.
 */
namespace sollavex.assistant.server
{
  public enum NotifType
  {
    Add,
    Update,
    Delete,
  }

  #region PREDEFINED PROFILE PATTERNS

  /// <summary>
  /// Most named profiles are paired with a Dummy variant under its own name.
  /// </summary>
  public static class ProfileNames
  {
    public const string AvailableProfile        = "Available";
    public const string AvailableDummyProfile   = "AvailableDummy";

    public const string AwayProfile             = "Away";
    public const string AwayDummyProfile        = "AwayDummy";

    public const string OutOfficeProfile        = "Out of office";
    public const string OutOfficeDummyProfile   = "Out of office Dummy";

    public const string Custom1Profile          = "Custom 1";
    public const string Custom1DummyProfile     = "CustomDummy 1";

    public const string Custom2Profile          = "Custom 2";
    public const string Custom2DummyProfile     = "CustomDummy 2";

    /// <summary>
    /// Exceptions and CustomHours have no Dummy counterpart here.
    /// </summary>
    public const string ExceptionProfile        = "Exceptions";

    public const string CustomHours             = "CustomHours";
  }

  #endregion
}
