// Stand-in for the MyPhone phone client (not in the repository), the host that loads MyPhoneComLibrary (028): it
// starts the library's extension object for one extension, the way the client does at login, and stops it at the end.
using System;
using MyPhoneComLibrary;
using MyPhoneComLibrary.Utils;

namespace MyPhoneClientStandIn
{
    public static class Program
    {
        /// <summary>MyPhoneClient.exe &lt;extension&gt; [outlook]: runs until stdin ends.</summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: mono MyPhoneClient.exe <extension> [outlook]");
                return 1;
            }
            Settings.IsOutlookIntegrationEn = Settings.IsOutlookPopupEn = args.Length > 1 && args[1] == "outlook";
            var extension = new MyPhoneComExtension(args[0], "127.0.0.1", 5482, null, null);
            extension.Start("1.0", "MyPhone " + args[0], typeof(Program).Assembly.Location, "MyPhone");
            Console.WriteLine("MyPhone client running for extension " + args[0]);
            Console.In.ReadToEnd();
            extension.Stop();
            return 0;
        }
    }
}
