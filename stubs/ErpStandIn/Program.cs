// Stand-in program: starts the three stand-in services on the ports of App.config.
using System;
using System.Configuration;
using System.Threading;

namespace ErpStandIn
{
    public static class Program
    {
        public static void Main()
        {
            var data = StandInData.Load();
            int erpPort = int.Parse(ConfigurationManager.AppSettings["ErpPort"]);
            int marketPort = int.Parse(ConfigurationManager.AppSettings["SuperMarketPort"]);
            int posPort = int.Parse(ConfigurationManager.AppSettings["PosPort"]);
            new ErpJsonStandIn(erpPort, data).Start();
            new SuperMarketStandIn(marketPort, data).Start();
            new PosStandIn(posPort, data).Start();
            Console.WriteLine("JSON ERP:         http://127.0.0.1:" + erpPort + "/Service1.asmx");
            Console.WriteLine("Supermarket ERP:  http://127.0.0.1:" + marketPort + "/ErpService.svc");
            Console.WriteLine("POS service:      http://127.0.0.1:" + posPort + "/pos");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
