using System;

namespace WallBoard.Models
{
    /// <summary>
    /// Common base of the display-configuration entries stored in Config.xml.
    /// </summary>
    [Serializable]
    public class QConfigBase
    {
    }
}
