// Stand-in for the JSON ERP behind the SOAP call Service1.InterFace1(pram).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ErpStandIn
{
    /// <summary>
    /// Answers InterFace1 with {"FLAG","MSG","CONTENT"} worked out from the data file's "erp" part;
    /// what it is sent is kept in memory.
    /// </summary>
    public class ErpJsonStandIn : HttpStandIn
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private static readonly XNamespace Tempuri = "http://tempuri.org/";

        private readonly JObject data;
        /// <summary>The orders as they were sent, with the ERP number and state added.</summary>
        public readonly List<JObject> orders = new List<JObject>();
        private int lastOrderNo = 90000;

        public ErpJsonStandIn(int port, JObject allData) : base(port)
        {
            data = (JObject)allData["erp"].DeepClone();
        }

        protected override string Answer(string path, string body, out string contentType)
        {
            string pram = XDocument.Parse(body).Descendants(Tempuri + "pram").First().Value;
            JObject request = JObject.Parse(pram);
            JObject reply = Call((string)request["FUNCNAME"], (JObject)request["args"]);
            var envelope = new XDocument(new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body",
                    new XElement(Tempuri + "InterFace1Response",
                        new XElement(Tempuri + "InterFace1Result", reply.ToString(Formatting.None))))));
            contentType = "text/xml; charset=utf-8";
            return envelope.Declaration + envelope.ToString(SaveOptions.DisableFormatting);
        }

        private JObject Call(string funcName, JObject args)
        {
            switch (funcName)
            {
                case "GetKSMInfos": return GetKSMInfos(args);
                case "GetXSMInfos": return GetXSMInfos(args);
                case "GetSPSXInfos": return GetSPSXInfos(args);
                case "ChangeSPLSDJ": return ChangeSPLSDJ(args);
                case "SaveSPXSM": return SaveSPXSM(args);
                case "SrchXSMInfos": return SrchXSMInfos(args);
                case "GetStock": return GetStock(args);
                case "SrchDPOrder": return SrchDPOrder(args);
                case "SaveOrder": return SaveOrder(args);
                case "CancelOrder": return CancelOrder(args);
                case "SavePay": return SaveOrderState(args, "FKQK");
                case "SaveSend": return SaveOrderState(args, "FHBJ");
                case "SrchGTSPZK": return SrchDiscount(args, "GTSPZKInfo", "GTSPZK", false);
                case "SrchGTSPLF": return SrchGTSPLF(args);
                case "SrchGTSPZSZ": return SrchDiscount(args, "GTSPZSZInfo", "GTSPZSZ", true);
                default: return Fail("未知的功能:" + funcName);
            }
        }

        private static JObject Ok(JObject content)
        {
            return new JObject { ["FLAG"] = "0", ["MSG"] = "", ["CONTENT"] = content };
        }

        private static JObject Fail(string message)
        {
            return new JObject { ["FLAG"] = "1", ["MSG"] = message, ["CONTENT"] = new JObject() };
        }

        private IEnumerable<JObject> Table(string name)
        {
            return ((JArray)data[name]).Cast<JObject>();
        }

        private static bool Matches(JObject args, string argName, string value)
        {
            string wanted = (string)args[argName];
            return string.IsNullOrEmpty(wanted) || wanted == value;
        }

        private List<JObject> FindStyles(JObject args)
        {
            return Table("styles").Where(s => (string)s["SPCODE"] == (string)args["SPCODE"]
                && Matches(args, "BMDM", (string)s["BMDM"])).ToList();
        }

        private JObject SalesCode(string id)
        {
            return Table("salesCodes").FirstOrDefault(x => (string)x["XSMSP_ID"] == id);
        }

        private static decimal Stock(JObject salesCode, string shopId)
        {
            return (decimal?)salesCode["stock"][shopId ?? ""] ?? 0;
        }

        private JObject GetKSMInfos(JObject args)
        {
            var styles = FindStyles(args);
            if (styles.Count == 0) return Fail("款式码不存在:" + args["SPCODE"]);
            return Ok(new JObject { ["SPKSMInfo"] = new JArray(styles.Select(s => new JObject { ["KSMSP_ID"] = s["KSMSP_ID"], ["MC"] = s["MC"] })) });
        }

        private List<JObject> SalesCodesOfStyles(JObject args)
        {
            var ids = FindStyles(args).Select(s => (string)s["KSMSP_ID"]).ToList();
            return Table("salesCodes").Where(x => ids.Contains((string)x["KSMSP_ID"])).ToList();
        }

        private JObject GetXSMInfos(JObject args)
        {
            if (FindStyles(args).Count == 0) return Fail("款式码不存在:" + args["SPCODE"]);
            return Ok(new JObject { ["SPXSMInfo"] = new JArray(SalesCodesOfStyles(args).Select(x => new JObject {
                ["DEPTID"] = x["DEPTID"], ["XSMSP_ID"] = x["XSMSP_ID"], ["SX1"] = x["SX1"], ["SX2"] = x["SX2"],
                ["LSDJ"] = x["LSDJ"], ["KCSL"] = Stock(x, (string)args["ShopId"]) })) });
        }

        private JObject GetSPSXInfos(JObject args)
        {
            if (FindStyles(args).Count == 0) return Fail("款式码不存在:" + args["SPCODE"]);
            return Ok(new JObject { ["ListSPSX"] = new JArray(SalesCodesOfStyles(args).Select(x => new JObject {
                ["KSMSP_ID"] = x["KSMSP_ID"], ["SX1"] = x["SX1"], ["SX2"] = x["SX2"] })) });
        }

        private JObject ChangeSPLSDJ(JObject args)
        {
            var changes = ((JArray)args["ListChangeSPLSDJ"]).Cast<JObject>().ToList();
            var unknown = changes.FirstOrDefault(c => SalesCode((string)c["XSMSP_ID"]) == null);
            if (unknown != null) return Fail("销售码不存在:" + unknown["XSMSP_ID"]);
            foreach (var change in changes)
                SalesCode((string)change["XSMSP_ID"])["LSDJ"] = change["LSDJ"];
            return Ok(new JObject());
        }

        private JObject SaveSPXSM(JObject args)
        {
            string styleId = (string)args["KSMSP_ID"];
            if (!Table("styles").Any(s => (string)s["KSMSP_ID"] == styleId)) return Fail("款式码不存在:" + styleId);
            var salesCodes = (JArray)data["salesCodes"];
            int lastId = salesCodes.Max(x => (int)x["XSMSP_ID"]);
            foreach (JObject item in (JArray)args["ListSPXSM"])
            {
                salesCodes.Add(new JObject {
                    ["XSMSP_ID"] = (++lastId).ToString(), ["KSMSP_ID"] = styleId, ["HSMSP_ID"] = "", ["NAME"] = item["NAME"],
                    ["DEPTID"] = args["BMDM"], ["SX1"] = item["SXVAL1"], ["SX2"] = item["SXVAL2"], ["LSDJ"] = item["LSDJ"],
                    ["BARCODE"] = "", ["stock"] = new JObject() });
            }
            return Ok(new JObject());
        }

        private JObject SrchXSMInfos(JObject args)
        {
            var found = Table("salesCodes").Where(x => Matches(args, "XSMSP_ID", (string)x["XSMSP_ID"])
                && Matches(args, "BARCODE", (string)x["BARCODE"])).ToList();
            if (found.Count == 0) return Fail("销售码不存在:" + (args["XSMSP_ID"] ?? args["BARCODE"]));
            return Ok(new JObject { ["SPXSMInfo"] = new JArray(found.Select(x => new JObject {
                ["DEPTID"] = x["DEPTID"], ["HSMSP_ID"] = x["HSMSP_ID"], ["KCSL"] = Stock(x, (string)args["ShopId"]),
                ["KSMSP_ID"] = x["KSMSP_ID"], ["LSDJ"] = x["LSDJ"], ["NAME"] = x["NAME"], ["SX1"] = x["SX1"],
                ["SX2"] = x["SX2"], ["XSMSP_ID"] = x["XSMSP_ID"] })) });
        }

        private JObject GetStock(JObject args)
        {
            var rows = new JArray();
            foreach (JObject item in (JArray)args["ListSaleGoodsForWeb"])
            {
                var salesCode = SalesCode((string)item["Saleidrgcd"]);
                if (salesCode == null) return Fail("商品不存在:" + item["Saleidrgcd"]);
                rows.Add(new JObject { ["DeptId"] = salesCode["DEPTID"], ["WebCount"] = Stock(salesCode, (string)item["shopidrgcd"]),
                    ["SaleGoodsId"] = salesCode["XSMSP_ID"], ["ShopId"] = item["shopidrgcd"] });
            }
            return Ok(new JObject { ["ListStock"] = rows });
        }

        private JObject Order(string jlbh)
        {
            return orders.LastOrDefault(o => (string)o["jlbh"] == jlbh);
        }

        private JObject SaveOrder(JObject args)
        {
            if ((string)args["djfs"] == "2" && !orders.Any(o => (string)o["ERPDDH"] == (string)args["lfcxzh"]))
                return Fail("原订单不存在:" + args["lfcxzh"]);
            JObject order;
            if ((string)args["isedit"] == "1")
            {
                order = Order((string)args["jlbh"]);
                if (order == null) return Fail("订单不存在:" + args["jlbh"]);
                foreach (var property in args.Properties())
                    order[property.Name] = property.Value;
            }
            else
            {
                order = (JObject)args.DeepClone();
                order["ERPDDH"] = (++lastOrderNo).ToString();
                order["FKQK"] = "0";
                order["SKTNO"] = "";
                order["DJSJ"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                orders.Add(order);
            }
            return Ok(new JObject { ["ERPDDH"] = order["ERPDDH"] });
        }

        private JObject CancelOrder(JObject args)
        {
            var named = ((JArray)args["DDH"]).Select(d => Order((string)d["jlbh"])).ToList();
            int unknown = named.IndexOf(null);
            if (unknown >= 0) return Fail("订单不存在:" + args["DDH"][unknown]["jlbh"]);
            foreach (var order in named)
                order["ZFBJ"] = "1";
            return Ok(new JObject());
        }

        /// <summary>SavePay marks the order paid (FKQK) and SaveSend marks it sent (FHBJ).</summary>
        private JObject SaveOrderState(JObject args, string flag)
        {
            var order = Order((string)args["B2C_JLBH"]);
            if (order == null || (string)order["ZFBJ"] == "1") return Fail("订单不存在或已作废:" + args["B2C_JLBH"]);
            order[flag] = "1";
            if (flag == "FKQK") order["SKTNO"] = args["SKTNO"];
            return Ok(new JObject());
        }

        private JObject SrchDPOrder(JObject args)
        {
            var found = orders.Where(o => (string)o["ZFBJ"] != "1"
                && Matches(args, "ShopId", (string)o["shopidrgcd"]) && Matches(args, "BMDM", (string)o["bmmdrgcd"])
                && Matches(args, "JLBH", (string)o["ERPDDH"]) && Matches(args, "FKQK", (string)o["FKQK"])
                && (string.IsNullOrEmpty((string)args["SPCODE"]) || o["EGOODSCHkList"].Any(l => (string)l["barcode"] == (string)args["SPCODE"]))
                && (string.IsNullOrEmpty((string)args["SPNAME"]) || o["EGOODSCHkList"].Any(l => ((string)l["productName"] ?? "").Contains((string)args["SPNAME"])))
                && ((string)o["DJSJ"]).StartsWith((string)args["DJSJ"] ?? ""));
            return Ok(new JObject { ["OrderInfo"] = new JArray(found.Select(o => new JObject {
                ["KSMSP_ID"] = o["ERPDDH"], ["SKTNO"] = o["SKTNO"], ["DJRMC"] = o["Salerdrgcd"], ["FKQK"] = o["FKQK"], ["DJSJ"] = o["DJSJ"] })) });
        }

        private List<JObject> Bills(JObject args, string table, bool byVipType)
        {
            return Table(table).Where(b => (string)b["SP_ID"] == (string)args["productId"] && (string)b["shopId"] == (string)args["shopId"]
                && (!byVipType || (string)b["VipType"] == (string)args["VipType"])).ToList();
        }

        private JObject SrchDiscount(JObject args, string key, string table, bool byVipType)
        {
            if (SalesCode((string)args["productId"]) == null) return Fail("商品不存在:" + args["productId"]);
            return Ok(new JObject { [key] = new JArray(Bills(args, table, byVipType)) });
        }

        /// <summary>The volume-discount bills, with the rules that they name.</summary>
        private JObject SrchGTSPLF(JObject args)
        {
            var reply = SrchDiscount(args, "GTSPLFInfo", "GTSPLF", false);
            if ((string)reply["FLAG"] != "0") return reply;
            var ruleIds = reply["CONTENT"]["GTSPLFInfo"].Select(b => (string)b["LFGZID"]).ToList();
            reply["CONTENT"]["LFGZInfo"] = new JArray(Table("LFGZ").Where(r => ruleIds.Contains((string)r["ID"])));
            return reply;
        }
    }
}
