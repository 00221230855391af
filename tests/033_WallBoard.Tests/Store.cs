using System.Collections.Generic;
using SOLLAVEX.Configuration;

namespace WallBoard.Tests
{
    // TEMPORARY: against the throwaway stand-in in /tmp until stubs/PhoneSystem lands.
    static class Store
    {
        public static void Load()
        {
            var ps = PhoneSystem.Root;
            if (ps.T.DNs.Count > 0) return;
            var a = new Extension { Number = "101" };
            ps.T.DNs.Add(a);
            ps.T.DNs.Add(new Queue { Number = "800", Name = "Sales", Members = new DN[] { a } });
        }

        public static void Publish(string name, Dictionary<string, string> content)
        {
            PhoneSystem.Root.Publish(name, content);
        }
    }
}
