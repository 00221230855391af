/*
 * Holds the SMTP settings record, whose equality ignores the retry fields, and a clamped delay
 * value.
 */
using System.Net.Mail;
using GenericUtilsNet;

namespace VoiceMailScanner
{
    public struct sSmtp
    {
        public string host;
        public string user;
        public string pass;
        public string sender;
        public int port;
        public int retryAfter;
        public int stopRetryAfter;

        /// <summary>
        /// Only host, port, user, pass and sender are compared, so settings that differ only in
        /// retryAfter or stopRetryAfter are equal.
        /// </summary>
        public static bool operator == (sSmtp me, sSmtp o)
        {
            return ((o.host == me.host)&&(o.port == me.port)&&(o.user == me.user)&&
                (o.pass == me.pass)&&(o.sender == me.sender));
        }

        public static bool operator != (sSmtp me, sSmtp o)
        {
            return ((o.host != me.host)||(o.port != me.port)||(o.user != me.user)||
                (o.pass != me.pass)||(o.sender != me.sender));
        }
    }

    /// <summary>
    /// The delay starts at 1000 ms, while the bounds start at 0, so the first modify clamps to 0
    /// unless setBounds is called first.
    /// </summary>
    class Delay
    {
        private int _val;
        private int _min;
        private int _max;
        private int _delay;

        public Delay()
        {
            _val = _min = _max = 0;
            _delay = 1000;
        }
        
        /// <summary>
        /// With bounds 0..5000 and _val 0, modify(2000) gives a delay of 2000. A following
        /// modify(-500) sets _val to 1500 but the delay to the minimum, 0.
        /// </summary>
        public void modify(int v)
        {
            _val += v;
            if (_val < _min)
            {
                _val = _min;
            }
            else if (_val > _max)
            {
                _val = _max;
            }
            if (v < 0)
            {
                _delay = _min;
            }
            else
            {
                _delay = _val;
            }
        }

        public void setBounds(int min, int max)
        {
            _min = min;
            _max = max;
        }

        public int get() { return _delay; }
    }
}
