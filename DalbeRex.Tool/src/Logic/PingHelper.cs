/*
 * Checks whether the service hosts and database hosts answer ICMP ping, trying the host names
 * first and falling back to the fixed IP addresses. The text of the last failure is kept in Error
 * for display.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using DalbeRex.Tool.Helpers;

namespace DalbeRex.Tool.Logic
{
    class PingHelper
    {
        readonly List<string> _serviceHttps = new List<string>()
        {
            "quavilor.service.example"
        };
        readonly List<string> _serviceIps = new List<string>()
        {
            "203.0.113.10",
            "203.0.113.11",
            "203.0.113.12",
            "203.0.113.13"
        };
        readonly List<string> _dbHttps = new List<string>()
        {
            "mssql6.db.example",
            "mssql3.db.example"
        };
        readonly List<string> _dbIps = new List<string>()
        {
            "203.0.113.20",
            "203.0.113.21"
        };

        public string Error { get; private set; }

        /// <summary>
        /// Because || short-circuits, the IP list is pinged only when a host name fails. Error is
        /// cleared first, but a host-name failure message can remain even when the IP check then
        /// returns true.
        /// </summary>
        public async Task<bool> ServicesAreReachable()
        {
            Error = string.Empty;
            return (await PingsAreSuccessfull(_serviceHttps, 10 * 1000) || await PingsAreSuccessfull(_serviceIps, 10 * 1000));
        }

        public async Task<bool> DatabasesAreReachable()
        {
            Error = string.Empty;
            return (await PingsAreSuccessfull(_dbHttps, 10 * 1000) || await PingsAreSuccessfull(_dbIps, 10 * 1000));
        }

        /// <summary>
        /// Pings every address in turn, once each, and keeps going after a failure; the result is
        /// true only if all succeed, and an empty list gives true. Error keeps the last failing
        /// address and its status. Any exception, such as ping being blocked, is logged and returns
        /// false.
        /// </summary>
        private async Task<bool> PingsAreSuccessfull(List<string> listOfAddresses, int timeout = 10 * 1000)
        {
            try
            {
                bool rv = true;
                using (Ping ping = new Ping())
                {
                    foreach (var addr in listOfAddresses)
                    {
                        PingReply rep = await ping.SendPingAsync(addr, timeout);
                        if (rep.Status != IPStatus.Success)
                        {
                            rv = false;
                            Error = string.Format(@"[{0}] jest nieosiągalne: {1}", addr, rep.Status);
                        }
                    }
                }
                return rv;
            }
            catch(Exception e)
            {
                Log.Dump(e, "Sprawdzanie dostępności usług (ping)");
                Error = "Nie można sprawdzić, czy usługi Nortezo są dostępne. Administrator zablokował narzędzie Ping";
                return false;
            }
        }
    }
}
