// Stand-in of Microsoft SQL Server for the project's tests and runs: listens on 127.0.0.1 (setting
// "Port") for System.Data.SqlClient and hands every statement on to PostgreSQL (setting "PostgreSQL").
using System;
using System.Configuration;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace SqlServer
{
    static class Program
    {
        public static string PostgreSQL;

        static int Main(string[] args)
        {
            int port = int.Parse(args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["Port"] ?? "14330");
            PostgreSQL = ConfigurationManager.AppSettings["PostgreSQL"]
                ?? "Host=127.0.0.1;Port=5432;Database=sqlserver;Username=sqlserver;Password=sqlserver";
            var listener = new TcpListener(IPAddress.Loopback, port);
            try { listener.Start(); }
            catch (SocketException e) { Console.Error.WriteLine("cannot listen on 127.0.0.1:" + port + ": " + e.Message); return 1; }
            Console.WriteLine("listening on 127.0.0.1:" + port);
            Console.Out.Flush();
            while (true)
            {
                var client = listener.AcceptTcpClient();
                client.NoDelay = true;
                new Thread(() => new Session(client).Run()) { IsBackground = true }.Start();
            }
        }
    }
}
