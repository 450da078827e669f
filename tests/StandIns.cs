using System;
using System.Net;
using System.Net.Sockets;
using ErpStandIn;
using Newtonsoft.Json.Linq;

namespace Erplib.Tests
{
    /// <summary>Starts a fresh stand-in on a free 127.0.0.1 port for each test.</summary>
    internal static class StandIns
    {
        private static readonly JObject data = StandInData.Load();

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static IDisposable Erp(out BaseErp erp)
        {
            int port = FreePort();
            var standIn = new ErpJsonStandIn(port, data);
            standIn.Start();
            erp = new BaseErp("http://127.0.0.1:" + port + "/Service1.asmx");
            return standIn;
        }

        public static IDisposable SuperMarket(out string url)
        {
            int port = FreePort();
            var standIn = new SuperMarketStandIn(port, data);
            standIn.Start();
            url = "http://127.0.0.1:" + port + "/ErpService.svc";
            return standIn;
        }

        /// <summary>
        /// Unlike the other helpers, the caller chooses the port here, and no client or URL comes
        /// back.
        /// </summary>
        public static IDisposable Pos(int port)
        {
            var standIn = new PosStandIn(port, data);
            standIn.Start();
            return standIn;
        }
    }
}
