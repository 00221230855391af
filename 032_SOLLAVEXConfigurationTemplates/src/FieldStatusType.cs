namespace SOLLAVEX.Configuration.Templates
{
    /// <summary>
    /// How a template sets one field. The loaders write Unspecified (field not in the template),
    /// Specified (value given, may be changed) and ReadOnly (value given with status="readonly");
    /// the wizard (011) and the console (034) spell the same three states with their own names.
    /// </summary>
    public enum FieldStatusType
    {
        Unspecified = 0,
        NotUsed = Unspecified,
        None = Unspecified,
        NotDefined = Unspecified,
        HideField = Unspecified,
        Required = Unspecified,
        Specified = 1,
        PreSet = Specified,
        Optional = Specified,
        Make_Default = Specified,
        ReadOnly = 2,
        LockedPreset = ReadOnly,
        Fixed = ReadOnly,
        Read_Only = ReadOnly
    }
}
