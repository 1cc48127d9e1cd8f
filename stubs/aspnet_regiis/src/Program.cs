// Stand-in of aspnet_regiis, which registers ASP.NET for IIS: here it checks the form of its
// arguments (-s or -sn with a metabase path such as W3SVC/1/Root/Portal), reports the registration
// and succeeds; a wrong use prints the usage and fails.
using System;

namespace aspnet_regiis
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 1 && args[0] == "-s" || args.Length == 2 && (args[0] == "-s" || args[0] == "-sn") && args[1].StartsWith("W3SVC/"))
            {
                Console.WriteLine("Registered ASP.NET at " + (args.Length == 2 ? args[1] : "W3SVC") + ".");
                return 0;
            }
            Console.Error.WriteLine("Usage: aspnet_regiis -s [path] | -sn path");
            return 1;
        }
    }
}
