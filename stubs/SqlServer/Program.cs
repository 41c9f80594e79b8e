// Stand-in for a SQL Server 2017 Express instance (default NORTEZO), which is not available here.
// It answers SqlClient's SSRP request on UDP 1434 with its TCP port and speaks enough TDS for the
// database manager: pre-login without encryption, SQL login of sa, SQL batches and sp_executesql.
// It serves the instance only while stubs/SqlSetup has it installed.
// Start: mono SqlServer.exe [instance] [tcp port], default NORTEZO 14330.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServerStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            var instance = args.Length > 0 ? args[0] : "NORTEZO";
            var port = args.Length > 1 ? int.Parse(args[1]) : 14330;
            var listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            new Thread(() => Browse(instance, port)) { IsBackground = true }.Start();
            Console.WriteLine($"SQL Server (stand-in) {Environment.MachineName}\\{instance} on tcp {port}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new TdsSession(client, instance).Run()) { IsBackground = true }.Start();
            }
        }

        /// <summary>
        /// SQL Server Browser: CLNT_UCAST_INST (0x04, instance name, 0) gets SVR_RESP (0x05, length,
        /// "ServerName;...;tcp;port;;").
        /// </summary>
        private static void Browse(string instance, int port)
        {
            using (var udp = new UdpClient(1434))
            {
                while (true)
                {
                    IPEndPoint remote = null;
                    var request = udp.Receive(ref remote);
                    if (request.Length < 2 || request[0] != 0x04 || !InstanceStore.IsInstalled(instance))
                    {
                        continue;
                    }
                    var name = Encoding.ASCII.GetString(request, 1, request.Length - 1).TrimEnd('\0');
                    if (!string.Equals(name, instance, StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    var text = Encoding.ASCII.GetBytes($"ServerName;{Environment.MachineName};InstanceName;{instance};IsClustered;No;Version;14.0.1000.169;tcp;{port};;");
                    var response = new byte[text.Length + 3];
                    response[0] = 0x05;
                    BitConverter.GetBytes((ushort)text.Length).CopyTo(response, 1);
                    text.CopyTo(response, 3);
                    udp.Send(response, response.Length, remote);
                }
            }
        }
    }
}
