using System;

namespace QMgrPlugIn
{
    public enum Dtmf_Result
    {
        Mismatch,
        PartialMatch,
        FullMatch
    }

    /// <summary>
    /// One choice of a DTMF menu: the digit sequence that selects it and the inter-digit timeout
    /// (ms) that applies while the caller has entered only a part of it.
    /// </summary>
    public class Dtmf_Dial
    {
        private readonly string digits_;
        private readonly uint timeout_;

        public Dtmf_Dial(string digits, uint timeout_ms)
        {
            digits_ = digits;
            timeout_ = timeout_ms;
        }

        public string Digits { get { return digits_; } }

        public Dtmf_Result Match(Dtmf_Menu menu, string entered)
        {
            if (entered == digits_)
            {
                return Dtmf_Result.FullMatch;
            }
            return digits_.StartsWith(entered, StringComparison.Ordinal) ? Dtmf_Result.PartialMatch : Dtmf_Result.Mismatch;
        }

        public uint TimeOut()
        {
            return timeout_;
        }
    }
}
