// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration.Exceptions): the error the
// configuration API raises.
using System;

namespace SOLLAVEX.Configuration.Exceptions
{
    public partial class PhoneSystemException : Exception
    {
        public PhoneSystemException(string message) : base(message) { }
        public PhoneSystemException(string message, Exception inner) : base(message, inner) { }
    }
}
