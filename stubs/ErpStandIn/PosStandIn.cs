// Stand-in for the POS service: signed JSON posts to http://127.0.0.1:PORT/pos/ROUTE.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ErpStandIn
{
    /// <summary>
    /// Checks each envelope's sign against the data file's key for its appId, then answers from the
    /// "pos" part of the data file; transactions and coupon bills are kept in memory.
    /// </summary>
    public class PosStandIn : HttpStandIn
    {
        private readonly JObject data;
        private readonly Dictionary<string, JObject> transactions = new Dictionary<string, JObject>();
        private readonly HashSet<int> couponBills = new HashSet<int>();
        private int lastJlbh = 10000;
        private int lastServerBillId = 70000;

        public PosStandIn(int port, JObject allData) : base(port)
        {
            data = (JObject)allData["pos"].DeepClone();
        }

        private class Refusal : Exception
        {
            public readonly string Code;
            public Refusal(string code, string message) : base(message) { Code = code; }
        }

        protected override string Answer(string path, string body, out string contentType)
        {
            contentType = "application/json; charset=utf-8";
            JObject request = JObject.Parse(body);
            var reply = new JObject { ["retCode"] = "00", ["retMessage"] = "", ["appId"] = request["appId"],
                ["timestamp"] = request["timestamp"], ["version"] = request["version"] };
            try
            {
                CheckSign(request);
                reply["data"] = Route(path.Substring(path.LastIndexOf('/') + 1), (JObject)request["data"]);
            }
            catch (Refusal refusal)
            {
                reply["retCode"] = refusal.Code;
                reply["retMessage"] = refusal.Message;
            }
            return reply.ToString(Formatting.None);
        }

        private void CheckSign(JObject request)
        {
            var app = Table("apps").FirstOrDefault(a => (string)a["appId"] == (string)request["appId"]);
            if (app == null) throw new Refusal("10", "appId不存在");
            string text = "appid=" + request["appId"] + "&timestamp=" + request["timestamp"] + "&version=" + request["version"] + "&appkey=" + app["appKey"];
            using (var md5 = MD5.Create())
            {
                string sign = string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("X2")));
                if (sign != (string)request["sign"]) throw new Refusal("11", "签名错误");
            }
        }

        private JToken Route(string route, JObject args)
        {
            switch (route)
            {
                case "getvip": return GetVip(args);
                case "getgoods": return GetGoods(args);
                case "goodsinfo_online": return Price(args, false, false);
                case "preparepaymoney_onlie": return Price(args, true, true);
                case "paymoney_online": return Price(args, false, true);
                case "payments_online": return Pay(args);
                case "committransaction": return Commit(args);
                case "prepareandcommitcoupon": return CommitCoupons(args);
                case "cancelcoupon": return CancelCoupons(args);
                default: throw new Refusal("90", "未知的接口:" + route);
            }
        }

        private IEnumerable<JObject> Table(string name)
        {
            return ((JArray)data[name]).Cast<JObject>();
        }

        private JObject Goods(string barCode)
        {
            var goods = Table("goods").FirstOrDefault(g => (string)g["barCode"] == barCode);
            if (goods == null) throw new Refusal("21", "商品不存在:" + barCode);
            return goods;
        }

        private JObject Member(string number)
        {
            return Table("members").FirstOrDefault(m => (string)m["number"] == number);
        }

        private JToken GetVip(JObject args)
        {
            var member = Member((string)args["vipno"]);
            if (member == null) throw new Refusal("20", "会员卡不存在");
            return new JObject { ["vipinfo"] = new JArray(member) };
        }

        /// <summary>One priced line: money in cents, the discount taken off at the given rate.</summary>
        private static JObject Line(JObject goods, double count, double rate)
        {
            int money = (int)Math.Round((int)goods["price"] * count);
            int discount = (int)Math.Round(money * (1 - rate));
            return new JObject { ["code"] = goods["code"], ["barCode"] = goods["barCode"], ["name"] = goods["name"],
                ["unit"] = goods["unit"], ["price"] = goods["price"], ["discount"] = discount, ["saleCount"] = count,
                ["saleMoney"] = money - discount, ["goodsType"] = goods["goodsType"], ["maxSaleCount"] = goods["maxSaleCount"] };
        }

        private JToken GetGoods(JObject args)
        {
            var line = Line(Goods((string)args["barCode"]), double.Parse((string)args["count"]), 1);
            foreach (var property in line.Properties())
                property.Value = property.Value.ToString();
            return new JObject { ["goods"] = line };
        }

        /// <summary>
        /// Prices a list of goods; with discount the member type's rate applies, and a prepared
        /// transaction gets a new jlbh.
        /// </summary>
        private JToken Price(JObject args, bool discount, bool prepare)
        {
            double rate = 1;
            var vip = args["vipinfo"] as JObject;
            if (discount && vip != null)
                rate = (double)Table("memberTypes").First(t => (int)t["typeId"] == (int)vip["typeId"])["rate"];
            var lines = new JArray(((JArray)args["goodsList"]).Select(g => Line(Goods((string)g["barCode"]), (double)g["saleCount"], rate)));
            var result = new JObject { ["goodsList"] = lines, ["totalMoney"] = lines.Sum(l => (int)l["saleMoney"]),
                ["totalDiscount"] = lines.Sum(l => (int)l["discount"]), ["count"] = lines.Sum(l => (double)l["saleCount"]) };
            if (prepare)
            {
                string jlbh = (++lastJlbh).ToString();
                result["jlbh"] = jlbh;
                result["couponList"] = new JArray();
                result["payLimitList"] = new JArray();
                transactions[jlbh] = new JObject { ["total"] = result["totalMoney"], ["paid"] = 0,
                    ["member"] = vip == null ? null : vip["number"] };
            }
            return result;
        }

        private JObject Transaction(string jlbh)
        {
            JObject transaction;
            if (jlbh == null || !transactions.TryGetValue(jlbh, out transaction)) throw new Refusal("30", "交易不存在:" + jlbh);
            return transaction;
        }

        private JToken Pay(JObject args)
        {
            var transaction = Transaction((string)args["jlbh"]);
            transaction["paid"] = (int)transaction["paid"] + (int)args["payMoney"];
            return new JObject { ["jlbh"] = args["jlbh"], ["id"] = args["id"].ToString(), ["payMoney"] = args["payMoney"].ToString(),
                ["payNumber"] = args["payNumber"], ["outTradeno"] = args["outTradeno"],
                ["balance"] = ((int)transaction["total"] - (int)transaction["paid"]).ToString() };
        }

        /// <summary>Commits a paid transaction; its member earns one point per yuan.</summary>
        private JToken Commit(JObject args)
        {
            var transaction = Transaction((string)args["jlbh"]);
            if ((int)transaction["paid"] < (int)transaction["total"]) throw new Refusal("31", "交易未付清:" + args["jlbh"]);
            var member = Member((string)transaction["member"]);
            int cent = member == null ? 0 : (int)transaction["total"] / 100;
            if (member != null) member["validCent"] = ((double)member["validCent"] + cent).ToString();
            return new JObject { ["cent"] = cent.ToString(), ["totalCent"] = member == null ? "0" : member["validCent"],
                ["couponInfos"] = new JArray() };
        }

        private JToken CommitCoupons(JObject args)
        {
            int serverBillId = ++lastServerBillId, transId, fdbh;
            couponBills.Add(serverBillId);
            int.TryParse((string)args["jlbh"], out transId);
            int.TryParse((string)args["fdbh"], out fdbh);
            return new JObject { ["sktno"] = args["sktno"], ["transId"] = transId, ["serverBillId"] = serverBillId,
                ["transMoney"] = args["couponPayments"].Sum(c => (double)c["balance"]), ["fdbh"] = fdbh };
        }

        private JToken CancelCoupons(JObject args)
        {
            if (!couponBills.Remove((int)args["serverBillId"])) throw new Refusal("40", "券交易不存在:" + args["serverBillId"]);
            return null;
        }
    }
}
