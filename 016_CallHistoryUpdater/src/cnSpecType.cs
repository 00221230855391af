/*
 * Special party types that let queue and voicemail rows match without a number.
 */
using System.Collections.Generic;

namespace CallHistoryUpdater
{
    public enum cnSpecType
    {
        None = 0,
        VM = 1,
        Queue = 2,
    }
}
