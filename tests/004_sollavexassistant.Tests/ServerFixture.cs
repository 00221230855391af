/*
 * Prepares a configuration store in a fresh temporary folder, fills it with the tenant,
 * extensions, queue, group and phone-book data the tests expect, and then starts the server by
 * calling its non-public Init and OnStart through reflection on OPServer.Root. The store path is
 * set in the environment before FillStore first reaches PhoneSystem.Root, and the data and
 * serializable types are in place before Init runs. Dispose calls OnStop the same way and removes
 * the folder, ignoring any failure to delete it.
 */
using System;
using System.IO;
using System.Reflection;
using SOLLAVEX.Configuration;
using sollavex.assistant.server;
using sollavex.data;

namespace sollavex.assistant.Tests
{
    /// <summary>
    /// A store of its own (PHONESYSTEM_STORE in a temporary folder) and the server started as OPServer.Main
    /// starts it in console mode (Init, OnStart), listening on the default port.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        public const int Port = 5486;
        /// <summary>
        /// A new GUID for each fixture keeps runs from sharing a folder or store.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "op004_" + Guid.NewGuid().ToString("N"));

        public ServerFixture()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("PHONESYSTEM_STORE", Path.Combine(Dir, "PhoneSystem.xml"));
            FillStore();

            IniFolder.UseApplicationData = true;
            IniFolder.ApplicationDataSubPath = @"BRIVOLIA\Bin";
            IniFolder.DataNamePrefix = "brivolia.assistant.";
            OPGlobals.RegisterSerializableTypes();
            Call("Init", false);
            // The explicit array makes args hold one null element, which is OnStart's single
            // argument; passing null alone would bind args itself to null.
            Call("OnStart", new object[] { null });
        }

        public void Dispose()
        {
            Call("OnStop");
            try { Directory.Delete(Dir, true); } catch (Exception) { }
        }

        static void Call(string method, params object[] args)
        {
            // Finds a non-public instance method by name; GetMethod returns null for an unknown
            // name, and exceptions thrown by the method arrive wrapped in
            // TargetInvocationException.
            typeof(OPServer).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(OPServer.Root, args);
        }

        static void FillStore()
        {
            PhoneSystem ps = PhoneSystem.Root;
            Tenant t = ps.GetTenants()[0];
            // office hours only on another day of the week: now is outside them
            HoursRange hr = t.CreateHoursRange();
            // Tomorrow's weekday, so the current day has no office-hours range at all.
            hr.DayOfWeek = DateTime.Now.AddDays(1).DayOfWeek;
            hr.StartTime = DateTime.Today.AddHours(9);
            hr.EndTime = DateTime.Today.AddHours(17);
            t.OfficeHoursRanges = new[] { hr };
            t.Save();

            foreach (string p in new[] { "UNPARK", "PARK", "SETAVAILABLE", "SETAWAY", "LOGGEDINQUEUE", "LOGGEDOUTQUEUE", "VMAIL", "INTERCOM" })
            {
                Parameter par = ps.CreateParameter();
                par.Name = p;
                // Each value is an asterisk followed by the name's length, e.g. UNPARK gives *6,
                // VMAIL *5 and LOGGEDOUTQUEUE *14; all eight values differ.
                par.Value = "*" + p.Length;
                par.Save();
            }

            Extension e100 = Ext(t, "100", "Ann", "1234", null);
            Extension e101 = Ext(t, "101", "Bob", "5678", null);
            Ext(t, "102", "Carl", "0000", "3");     // switches to Out of office outside office hours

            Queue q = t.CreateQueue();
            q.Number = "800";
            q.Name = "Sales queue";
            // Both members are the extensions created above, so queue tests can log 100 and 101 in
            // and out.
            q.Members = new DN[] { e100, e101 };
            q.Save();
            ConferencePlaceExtension cp = t.CreateConferencePlaceExtension();
            cp.Number = "700";
            cp.IsGateway = true;
            cp.Save();

            Group g = t.CreateGroup();
            g.Name = "Sales";
            g.Members = new DN[] { e100, e101 };
            g.Save();
            GroupProperty gp = g.CreateProperty();
            gp.Name = "AssistantRights";
            gp.Value = "<r><exd e=\"1\"/><rec e=\"1\"/><bal e=\"0\"/></r>";
            gp.Save();
            gp = g.CreateProperty();
            gp.Name = "AssistantAdminRights";
            gp.Value = "<r><allq e=\"1\"/></r>";
            gp.Save();
            gp = g.CreateProperty();
            gp.Name = "ADMINISTRATORS";
            // Lists 101 and also 555, a number no extension is created with here.
            gp.Value = "<a><dn n=\"101\"/><dn n=\"555\"/></a>";
            gp.Save();

            // One personal entry on extension 100 and three tenant-wide entries; Anna, Andy and
            // Anders all begin with An, Zed Zulu does not.
            PhoneBookEntry pbe = e100.CreatePhoneBookEntry();
            pbe.FirstName = "Anna"; pbe.LastName = "Own"; pbe.PhoneNumber = "0301";
            pbe.Save();
            foreach (string[] n in new[] { new[] { "Andy", "Tenant", "0302" }, new[] { "Zed", "Zulu", "0303" }, new[] { "Max", "Anders", "0304" } })
            {
                pbe = t.CreatePhoneBookEntry();
                pbe.FirstName = n[0]; pbe.LastName = n[1]; pbe.PhoneNumber = n[2];
                pbe.Save();
            }
        }

        /// <summary>
        /// Creates an extension with three forwarding profiles and makes the first, Available,
        /// current; a non-null officehours value is stored as the OFFICEHOURSPROPERTIES property.
        /// The extension is saved once before its profiles are created and again after
        /// CurrentProfile and the property are set.
        /// </summary>
        static Extension Ext(Tenant t, string number, string name, string pin, string officehours)
        {
            Extension e = t.CreateExtension(number);
            e.FirstName = name;
            e.VMPIN = pin;
            e.Save();
            FwdProfile available = null;
            foreach (string p in new[] { "Available", "Out of office", "Custom 1" })
            {
                FwdProfile fp = e.CreateFwdProfile(p);
                fp.Save();
                // Only the first profile created is kept, so the loop order decides the current
                // profile.
                if (available == null) available = fp;
            }
            e.CurrentProfile = available;
            if (officehours != null) e.SetProperty("OFFICEHOURSPROPERTIES", officehours, PropertyType.Basic, "");
            e.Save();
            return e;
        }
    }
}
