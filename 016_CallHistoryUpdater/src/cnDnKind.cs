/*
 * Party kinds an event's endpoints carry; the values are sparse codes.
 */
using System.Collections.Generic;

namespace CallHistoryUpdater
{
    public enum cnDnKind
    {
        Undefined = 0,
        RingGroup = 3,
        Queue = 4,
        ExtrnLine = 6,
        SpecialMenu = 7,
    }
}
