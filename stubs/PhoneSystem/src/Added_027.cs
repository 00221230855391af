// Stand-in for the phone system's configuration server (SOLLAVEX.Configuration): members the user portal (027) uses.
using System;

namespace SOLLAVEX.Configuration
{
    // The portal's status page drops its queues and dictionaries of DNs, groups and connections
    // through helpers constrained to IDisposable; the objects hold nothing to release.
    public abstract partial class ConfEntity : IDisposable
    {
        public void Dispose() { }
    }
}
