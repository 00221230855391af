using System.Collections.Generic;
using SOLLAVEX.Configuration;

namespace QStatProcessor.Tests
{
    // TEMPORARY: against the throwaway stand-in in /tmp until stubs/PhoneSystem lands.
    static class Store
    {
        public static void Load()
        {
            var ps = PhoneSystem.Root;
            var a = new Extension { Number = "101" };
            var b = new Extension { Number = "102" };
            ps.T.DNs.Add(a); ps.T.DNs.Add(b);
            ps.T.DNs.Add(new Queue { Number = "800", Name = "Sales", Members = new DN[] { a, b } });
        }

        public static void Publish(string name, Dictionary<string, string> content)
        {
            PhoneSystem.Root.Publish(name, content);
        }
    }
}
