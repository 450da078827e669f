/*
 * Runs one sample request per key through three Erplib clients and writes each result to the
 * console: stock for three product ids in shop S01, product details for two bar codes, and member
 * details for two card numbers. The first two clients get their service URL from appSettings,
 * treat a returned code of 0 as success and print rMsg otherwise, while the member lookup signals
 * failure with a null result.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Erplib;

namespace ErplibExample
{
    /// <summary>Calls one job of each Erplib client and prints what comes back.</summary>
    public static class Program
    {
        public static void Main()
        {
            // Shared by every call below; being an out argument, each call overwrites it.
            string rMsg;

            var erp = new BaseErp(ConfigurationManager.AppSettings["ErpServiceUrl"]);
            foreach (string productId in new[] { "20011", "20021", "29999" })
            {
                List<StockProductResultInfo> stock;
                // The request holds one product, so on code 0 only the first row is printed; on
                // any other code stock is never read.
                int code = erp.GetStock(new List<StockProductInfo> { new StockProductInfo { productId = productId, shopId = "S01" } }, out stock, out rMsg);
                Console.WriteLine("BaseErp.GetStock " + productId + ": " + code + " "
                    + (code == 0 ? "stock " + stock[0].productCount + " in shop " + stock[0].shopId : rMsg));
            }

            var market = new SuperMarketErp(ConfigurationManager.AppSettings["SuperMarketServiceUrl"]);
            foreach (string barCode in new[] { "6920000000103", "6920000009999" })
            {
                ProductInfo product;
                int code = market.GetErpProductInfo(new ConProductInfo { barCode = barCode, shopId = "1" }, out product, out rMsg);
                Console.WriteLine("SuperMarketErp.GetErpProductInfo " + barCode + ": " + code + " "
                    + (code == 0 ? product.Name + " " + product.Price : rMsg));
                if (product != null && product.subProductInfoList != null)
                    foreach (var item in product.subProductInfoList)
                        Console.WriteLine("    " + item.Name + " x" + item.SaleCount + " at " + item.Price);
            }

            var pos = new PosManager();
            foreach (string card in new[] { "8000002", "8009999" })
            {
                var vip = pos.GetVipOneInfo(card, "1", "01", "1", out rMsg);
                Console.WriteLine("PosManager.GetVipOneInfo " + card + ": "
                    + (vip != null ? vip.name + ", " + vip.typeName + ", points " + vip.validCent : "null " + rMsg));
            }
        }
    }
}
