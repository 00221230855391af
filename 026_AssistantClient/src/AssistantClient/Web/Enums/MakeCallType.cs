namespace AssistantClient.Web.Enums
{
    /// <summary>
    /// Values follow declaration order: PBX 0, SOLLAVEXPhone 1, Url 2. Reordering changes them.
    /// </summary>
    public enum MakeCallType : int
    {
        PBX,
        SOLLAVEXPhone,
        Url
    }
}
