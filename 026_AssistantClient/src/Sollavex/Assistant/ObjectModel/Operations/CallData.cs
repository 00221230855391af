/*
 * Plain state holder with no logic: ActConnDict starts empty, the flags start false and zero, and
 * SentConnsAfterTransfer stays null until it is assigned.
 */
using System.Collections.Generic;
using SOLLAVEX.Configuration;

namespace Sollavex.Assistant.ObjectModel.Operations
{
    /// <summary>What ActiveConnTrnsfHandler keeps per call while a transfer settles.</summary>
    internal class CallData
    {
        internal Dictionary<ActiveConnection, int> ActConnDict = new Dictionary<ActiveConnection, int>();
        internal bool CheckActiveConns;
        internal ushort NoOfConnsAtTrnsfer;
        internal Dictionary<string, string> SentConnsAfterTransfer;
    }
}
