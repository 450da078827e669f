// Stand-in for the supermarket ERP's WCF service IErpService: only the operations Erplib calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Erplib.CsErpWebService;
using Newtonsoft.Json.Linq;

namespace ErpStandIn
{
    /// <summary>The stand-in's own contract: IErpService's name, namespace and Action strings.</summary>
    [ServiceContract(Name = "IErpService", Namespace = "http://tempuri.org/")]
    public interface IErpServiceStandIn
    {
        [OperationContract(Action = "http://tempuri.org/IErpService/LoadPackItem", ReplyAction = "http://tempuri.org/IErpService/LoadPackItemResponse")]
        bool LoadPackItem(int id, int shopId, ref Goods[] goodsList, ref string msg);

        [OperationContract(Action = "http://tempuri.org/IErpService/GetGoodsInfo", ReplyAction = "http://tempuri.org/IErpService/GetGoodsInfoResponse")]
        bool GetGoodsInfo(string code, int backType, int bulkGoodsType, int shopId, ref Goods goods, ref string msg);

        [OperationContract(Action = "http://tempuri.org/IErpService/CheckGoodsStock", ReplyAction = "http://tempuri.org/IErpService/CheckGoodsStockResponse")]
        bool CheckGoodsStock(int id, int shopId, double saleCount, ref string msg);

        [OperationContract(Action = "http://tempuri.org/IErpService/GetBackDiscountBill", ReplyAction = "http://tempuri.org/IErpService/GetBackDiscountBillResponse")]
        bool GetBackDiscountBill(int id, int shopId, ref BackDiscountBill bill, ref string msg);

        [OperationContract(Action = "http://tempuri.org/IErpService/SaveSaleToDatabase", ReplyAction = "http://tempuri.org/IErpService/SaveSaleToDatabaseResponse")]
        bool SaveSaleToDatabase(TicketInfo ticketInfo, Member member, Goods[] goodsList, Goods[] packets, Payment[] pays, CashCard[] cardList, ref string msg);

        [OperationContract(Action = "http://tempuri.org/IErpService/GetCountDiscountList", ReplyAction = "http://tempuri.org/IErpService/GetCountDiscountListResponse")]
        bool GetCountDiscountList(int spid, int shopId, ref CountDiscountBill[] billList, ref string msg);
    }

    /// <summary>
    /// Serves the data file's "market" part over BasicHttpBinding at
    /// http://127.0.0.1:PORT/ErpService.svc; saved tickets and stock moves are kept in memory.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class SuperMarketStandIn : IErpServiceStandIn, IDisposable
    {
        private readonly JObject data;
        private readonly HashSet<string> savedTickets = new HashSet<string>();
        private readonly ServiceHost host;

        public SuperMarketStandIn(int port, JObject allData)
        {
            data = (JObject)allData["market"].DeepClone();
            host = new ServiceHost(this);
            host.AddServiceEndpoint(typeof(IErpServiceStandIn),
                new BasicHttpBinding { HostNameComparisonMode = HostNameComparisonMode.Exact },
                "http://127.0.0.1:" + port + "/ErpService.svc");
        }

        public void Start()
        {
            host.Open();
        }

        public void Dispose()
        {
            host.Close();
        }

        private IEnumerable<JObject> Table(string name)
        {
            return ((JArray)data[name]).Cast<JObject>();
        }

        private JObject FindGoods(int id, int shopId)
        {
            return Table("goods").FirstOrDefault(g => (int)g["Id"] == id && (int)g["ShopId"] == shopId);
        }

        private List<JObject> ProductRows(string table, int id, int shopId)
        {
            return Table(table).Where(b => (int)b["Id"] == id && (int)b["ShopId"] == shopId).ToList();
        }

        public bool GetGoodsInfo(string code, int backType, int bulkGoodsType, int shopId, ref Goods goods, ref string msg)
        {
            var found = Table("goods").FirstOrDefault(g => (string)g["BarCode"] == code && (int)g["ShopId"] == shopId);
            goods = found == null ? null : found.ToObject<Goods>();
            msg = found == null ? "商品不存在:" + code : "";
            return found != null;
        }

        public bool LoadPackItem(int id, int shopId, ref Goods[] goodsList, ref string msg)
        {
            var items = Table("packItems").Where(p => (int)p["PackId"] == id).ToList();
            if (items.Count == 0)
            {
                msg = "不是打包商品:" + id;
                return false;
            }
            goodsList = items.Select(p =>
            {
                var goods = FindGoods((int)p["Id"], shopId).ToObject<Goods>();
                goods.SaleCount = (double)p["SaleCount"];
                return goods;
            }).ToArray();
            msg = "";
            return true;
        }

        public bool CheckGoodsStock(int id, int shopId, double saleCount, ref string msg)
        {
            var stock = ProductRows("stock", id, shopId).FirstOrDefault();
            double count = stock == null ? 0 : (double)stock["Count"];
            if (count >= saleCount)
            {
                msg = "";
                return true;
            }
            var goods = FindGoods(id, shopId);
            msg = "库存不足:" + (goods == null ? id.ToString() : (string)goods["Name"]) + " 库存" + count;
            return false;
        }

        public bool GetBackDiscountBill(int id, int shopId, ref BackDiscountBill bill, ref string msg)
        {
            var found = ProductRows("backDiscountBills", id, shopId).FirstOrDefault();
            bill = found == null ? null : found.ToObject<BackDiscountBill>();
            msg = found == null ? "没有后台折扣:" + id : "";
            return found != null;
        }

        public bool GetCountDiscountList(int spid, int shopId, ref CountDiscountBill[] billList, ref string msg)
        {
            billList = ProductRows("countDiscountBills", spid, shopId).Select(b => b.ToObject<CountDiscountBill>()).ToArray();
            msg = billList.Length == 0 ? "没有量贩折扣:" + spid : "";
            return billList.Length > 0;
        }

        public bool SaveSaleToDatabase(TicketInfo ticketInfo, Member member, Goods[] goodsList, Goods[] packets, Payment[] pays, CashCard[] cardList, ref string msg)
        {
            string ticket = ticketInfo.PosId + "/" + ticketInfo.Id;
            if (savedTickets.Contains(ticket))
            {
                msg = "小票已保存:" + ticket;
                return false;
            }
            if (ticketInfo.BackTicket && !savedTickets.Contains(ticketInfo.OldPosId + "/" + ticketInfo.OldId))
            {
                msg = "原小票不存在:" + ticketInfo.OldPosId + "/" + ticketInfo.OldId;
                return false;
            }
            savedTickets.Add(ticket);
            foreach (var goods in goodsList.Concat(packets))
            {
                var stock = ProductRows("stock", goods.Id, goods.ShopId).FirstOrDefault();
                if (stock == null)
                {
                    stock = new JObject { ["Id"] = goods.Id, ["ShopId"] = goods.ShopId, ["Count"] = 0.0 };
                    ((JArray)data["stock"]).Add(stock);
                }
                stock["Count"] = (double)stock["Count"] + (ticketInfo.BackTicket ? goods.SaleCount : -goods.SaleCount);
            }
            msg = "";
            return true;
        }
    }
}
