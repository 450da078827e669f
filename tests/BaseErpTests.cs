/*
 * Runs each BaseErp call against the JSON ERP that StandIns.Erp starts and returns as a
 * disposable, with the BaseErp bound to it through the out argument. Each test opens its own one
 * in a using block and disposes it at the end. The tests expect every block to start from the same
 * data: GetXSMInfos expects two sales codes even though SaveSPXSM adds a third, and ChangeSPLSDJ
 * rewrites a price. Order tests submit first, then search, cancel, pay, ship or refund using the
 * numbers that come back. The assembly attribute that turns off parallel runs keeps these blocks
 * from overlapping.
 */
using System.Collections.Generic;
using System.Linq;
using ErpStandIn;
using Xunit;

namespace Erplib.Tests
{
    /// <summary>
    /// Every call is judged by its int result. 0 means success; -1 means a refusal or failure, with
    /// the reason in rMsg and the out data left null.
    /// </summary>
    public class BaseErpTests
    {
        /// <summary>
        /// This query is shared by the style, sales-code and attribute tests. Its ShopId S01
        /// decides which shop's stock the answers carry: 12 for sales code 20011 in S01, against 3
        /// in S02.
        /// </summary>
        private static readonly SingleKSMInfo Tshirt = new SingleKSMInfo { SPCODE = "TS2026", BMDM = "01", ShopId = "S01" };

        /// <summary>
        /// Builds an order under the caller's number jlbh, with one line for sales code 20021.
        /// Cancel, payment, shipping and edits are keyed by this caller number, while searches use
        /// the number the ERP gives back. saler comes back from SrchDPOrder as DJRMC, which lets
        /// the edit test see a change.
        /// </summary>
        private static ErpOrderSubmintInfo Order(string jlbh, string saler = "王五")
        {
            return new ErpOrderSubmintInfo
            {
                jlbh = jlbh, shopId = "S01", deptCode = "02", saler = saler, vipType = "1",
                erpOrderItemSubmitInfoList = new List<ErpOrderItemSubmitInfo> { new ErpOrderItemSubmitInfo {
                    // The discounts are given as 10 and 2.5. SentDiscounts shows that they reach
                    // the ERP as "1000" and "250", that is, scaled by 100.
                    productId = "20021", productCode = "6901000000021", productName = "牛仔裤 蓝 32",
                    productAmount = 259m, productNum = 1, deptCode = "02", productInx = 1, frontDiscount = 10m, backDiscount = 2.5m } }
            };
        }

        /// <summary>
        /// Asserts a 0 result, so any refusal fails the test here. Returns the ERP's own order
        /// number, not the caller's jlbh. With isUpdate true, the call edits the order with that
        /// jlbh instead of adding one.
        /// </summary>
        private static string Submit(BaseErp erp, ErpOrderSubmintInfo order, bool isUpdate = false)
        {
            ErpOrderItemSubmitResultInfo result;
            string rMsg;
            Assert.Equal(0, erp.ErpOrderSubmit(order, isUpdate, out result, out rMsg));
            return result.erpjlbh;
        }

        /// <summary>
        /// A refund is an order of its own with a new caller number. oldErpJLBH must hold the ERP's
        /// number for the original order; a number the ERP never issued is refused, as
        /// RefundOfAnUnknownOrderAndEditOfAnUnknownOrderAreRefused shows.
        /// </summary>
        private static string SubmitRefund(BaseErp erp, string jlbh, string oldErpJlbh)
        {
            var refund = Order(jlbh);
            refund.oldErpJLBH = oldErpJlbh;
            ErpOrderItemSubmitResultInfo result;
            string rMsg;
            Assert.Equal(0, erp.ErpRefundOrderSubmit(refund, out result, out rMsg));
            return result.erpjlbh;
        }

        private static string[] SentDiscounts(ErpJsonStandIn standIn, string erpJlbh)
        {
            var line = standIn.orders.Single(o => (string)o["ERPDDH"] == erpJlbh)["EGOODSCHkList"][0];
            return new[] { (string)line["frontDiscount"], (string)line["backDiscount"] };
        }

        private static List<DPOrderResultInfo> Search(BaseErp erp, string erpJlbh)
        {
            List<DPOrderResultInfo> found;
            string rMsg;
            // Searches shop S01 by ERP number and asserts 0, so an empty list means "not found"
            // rather than an error.
            Assert.Equal(0, erp.SrchDPOrder(new DPOrderInfo { ShopId = "S01", JLBH = erpJlbh }, out found, out rMsg));
            return found;
        }

        [Fact]
        public void GetKSMInfosAnswersTheStyleOfAScannedCode()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                List<SingleKSMResultInfo> styles;
                string rMsg;
                // A known code gives exactly one style: 1001, the style id that SaveSPXSM also
                // files a new code under.
                Assert.Equal(0, erp.GetKSMInfos(Tshirt, out styles, out rMsg));
                var style = Assert.Single(styles);
                Assert.Equal("1001", style.KSMSP_ID);
                Assert.Equal("纯棉T恤", style.MC);
            }
        }

        [Fact]
        public void GetXSMInfosAnswersTheSalesCodesWithTheShopsStock()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                List<SingleXSMResultInfo> codes;
                string rMsg;
                Assert.Equal(0, erp.GetXSMInfos(Tshirt, out codes, out rMsg));
                // Both sales codes of the style come back in this order. KCSL is the query shop's
                // stock, as a string.
                Assert.Equal(new[] { "20011", "20012" }, codes.Select(c => c.XSMSP_ID));
                Assert.Equal(new[] { "01", "白", "M", "99", "12" }, new[] { codes[0].DEPTID, codes[0].SX1, codes[0].SX2, codes[0].LSDJ, codes[0].KCSL });
                Assert.Equal("5", codes[1].KCSL);
            }
        }

        [Fact]
        public void GetSPSXInfosAnswersTheAttributePairs()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                List<SingleSPSXResultInfo> pairs;
                string rMsg;
                Assert.Equal(0, erp.GetSPSXInfos(Tshirt, out pairs, out rMsg));
                // Each pair is the style id with one SX1/SX2 combination, in the order the ERP
                // lists them.
                Assert.Equal(new[] { "1001/白/M", "1001/白/L" }, pairs.Select(p => p.KSMSP_ID + "/" + p.SX1 + "/" + p.SX2));
            }
        }

        [Fact]
        public void ChangeSPLSDJSetsThePriceThatGetXSMInfosThenShows()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                string rMsg;
                Assert.Equal(0, erp.ChangeSPLSDJ(new List<ChangeSPLSDJInfo> { new ChangeSPLSDJInfo { XSMSP_ID = "20012", LSDJ = 89.5m } }, out rMsg));
                List<SingleXSMResultInfo> codes;
                erp.GetXSMInfos(Tshirt, out codes, out rMsg);
                // Only 20012 was repriced and 20011 still shows 99, so the change applies per
                // sales code. The decimal 89.5 comes back as the string "89.5".
                Assert.Equal("89.5", codes.Single(c => c.XSMSP_ID == "20012").LSDJ);
                Assert.Equal("99", codes.Single(c => c.XSMSP_ID == "20011").LSDJ);
            }
        }

        [Fact]
        public void SaveSPXSMAddsASalesCodeUnderTheStyle()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                string rMsg;
                var save = new SaveSPXSMInfo { KSMSP_ID = "1001", BMDM = "01", ListSPXSM = new List<SPXSMInfo> {
                    new SPXSMInfo { NAME = "纯棉T恤 黑 M", SXVAL1 = "黑", SXVAL2 = "M", LSDJ = 109m } } };
                Assert.Equal(0, erp.SaveSPXSM(save, out rMsg));
                List<SingleXSMResultInfo> codes;
                erp.GetXSMInfos(Tshirt, out codes, out rMsg);
                // The new code gets its id from the ERP, so the test finds it by its colour. 109m
                // comes back as "109".
                var added = codes.Single(c => c.SX1 == "黑");
                Assert.Equal("109", added.LSDJ);
                // Three codes: the two from the data plus the one just saved.
                Assert.Equal(3, codes.Count);
            }
        }

        [Fact]
        public void GetXSMInfoListFindsASalesCodeByBarcodeOrId()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                List<SingleXSMResultInfo> found;
                string rMsg;
                // A barcode search in shop S02 finds sales code 20011 with S02's stock, 3, where
                // S01 shows 12.
                Assert.Equal(0, erp.GetXSMInfoList(new SingleXSMInfo { BARCODE = "6901000000011", ShopId = "S02" }, out found, out rMsg));
                var code = Assert.Single(found);
                Assert.Equal(new[] { "01", "30011", "3", "1001", "99", "纯棉T恤 白 M", "白", "M", "20011" },
                    new[] { code.DEPTID, code.HSMSP_ID, code.KCSL, code.KSMSP_ID, code.LSDJ, code.NAME, code.SX1, code.SX2, code.XSMSP_ID });
                // The same call also searches by XSMSP_ID with no barcode.
                Assert.Equal(0, erp.GetXSMInfoList(new SingleXSMInfo { XSMSP_ID = "20021", ShopId = "S01" }, out found, out rMsg));
                Assert.Equal("牛仔裤 蓝 32", Assert.Single(found).NAME);
            }
        }

        [Fact]
        public void GetStockAnswersEachProductsStockInItsShop()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                List<StockProductResultInfo> stock;
                string rMsg;
                Assert.Equal(0, erp.GetStock(new List<StockProductInfo> {
                    new StockProductInfo { productId = "20011", shopId = "S01" },
                    new StockProductInfo { productId = "20011", shopId = "S02" } }, out stock, out rMsg));
                // One productId in two shops gives one row per shop, each with its own stock: 12
                // in S01 and 3 in S02. These match the figures the sales-code queries report.
                Assert.Equal(new[] { "20011/S01/01/12", "20011/S02/01/3" }, stock.Select(s => s.productId + "/" + s.shopId + "/" + s.deptCode + "/" + s.productCount));
            }
        }

        [Fact]
        public void SrchDPOrderFindsASubmittedOrder()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                string number = Submit(erp, Order("B1001"));
                var order = Assert.Single(Search(erp, number));
                Assert.Equal(number, order.JLBH);
                Assert.Equal("王五", order.DJRMC);
                // FKQK starts at "0"; ErpOrderPaymentMarksTheOrderPaid sees it become "1".
                Assert.Equal("0", order.FKQK);
                // A number that no order has still returns 0 with an empty list, unlike
                // ErpOrderFh, which refuses an unknown order with -1.
                Assert.Empty(Search(erp, "1"));
            }
        }

        [Fact]
        public void SrchDPOrder_XSMFindsOrdersByProduct()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                string number = Submit(erp, Order("B1002"));
                List<SrchDPOrder_XSMResultInfo> found;
                string rMsg;
                // SPCODE takes a barcode here. The jeans' barcode finds the order just submitted.
                // The barcode of sales code 20011 finds no order and still returns 0.
                Assert.Equal(0, erp.SrchDPOrder_XSM(new SrchDPOrder_XSMInfo { ShopId = "S01", SPCODE = "6901000000021" }, out found, out rMsg));
                Assert.Equal(number, Assert.Single(found).JLBH);
                Assert.Equal(0, erp.SrchDPOrder_XSM(new SrchDPOrder_XSMInfo { ShopId = "S01", SPCODE = "6901000000011" }, out found, out rMsg));
                Assert.Empty(found);
            }
        }

        [Fact]
        public void ErpOrderSubmitSavesANewOrderAndEditsItUnderTheSameNumber()
        {
            BaseErp erp;
            using (var standIn = (ErpJsonStandIn)StandIns.Erp(out erp))
            {
                string number = Submit(erp, Order("B1003"));
                Assert.False(string.IsNullOrEmpty(number));
                // The stored line carries Order's discounts scaled by 100.
                Assert.Equal(new[] { "1000", "250" }, SentDiscounts(standIn, number));
                // A new caller number gets a new ERP number.
                Assert.NotEqual(number, Submit(erp, Order("B1004")));
                // Resubmitting B1003 with isUpdate true keeps its ERP number, and the search shows
                // the new saler. The order was changed in place, not added again.
                Assert.Equal(number, Submit(erp, Order("B1003", "赵六"), true));
                Assert.Equal("赵六", Assert.Single(Search(erp, number)).DJRMC);
            }
        }

        [Fact]
        public void ErpOrderCancelHidesTheOrderAndRefusesItsPayment()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                string number = Submit(erp, Order("B1005"));
                string rMsg;
                // Cancel takes caller numbers. Afterwards the order drops out of search, and a
                // payment for it is refused with -1 and a message naming B1005.
                Assert.Equal(0, erp.ErpOrderCancel(new List<string> { "B1005" }, out rMsg));
                Assert.Empty(Search(erp, number));
                Assert.Equal(-1, erp.ErpOrderPayment(new ErpPaymentInfo { B2C_JLBH = "B1005", SKTNO = "P01" }, out rMsg));
                Assert.Contains("B1005", rMsg);
            }
        }

        [Fact]
        public void ErpOrderPaymentMarksTheOrderPaid()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                string number = Submit(erp, Order("B1006"));
                string rMsg;
                // Payment turns FKQK from "0" to "1" and stores the given SKTNO on the order.
                Assert.Equal(0, erp.ErpOrderPayment(new ErpPaymentInfo { B2C_JLBH = "B1006", SKTNO = "P01", XSJE = 259m }, out rMsg));
                var order = Assert.Single(Search(erp, number));
                Assert.Equal("1", order.FKQK);
                Assert.Equal("P01", order.SKTNO);
            }
        }

        [Fact]
        public void ErpOrderFhShipsAStoredOrderOnly()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                Submit(erp, Order("B1007"));
                string rMsg;
                // Shipping is keyed by the caller's number. B9999 was never submitted, so it gives
                // -1 with that number in the message.
                Assert.Equal(0, erp.ErpOrderFh(new ErpFhInfo { B2C_JLBH = "B1007" }, out rMsg));
                Assert.Equal(-1, erp.ErpOrderFh(new ErpFhInfo { B2C_JLBH = "B9999" }, out rMsg));
                Assert.Contains("B9999", rMsg);
            }
        }

        [Fact]
        public void ErpRefundOrderSubmitSavesARefundOfAStoredOrder()
        {
            BaseErp erp;
            using (var standIn = (ErpJsonStandIn)StandIns.Erp(out erp))
            {
                string number = Submit(erp, Order("B1008"));
                string refund = SubmitRefund(erp, "R1008", number);
                // The refund gets its own ERP number, carries the same scaled discounts and can be
                // searched like any order.
                Assert.NotEqual(number, refund);
                Assert.Equal(new[] { "1000", "250" }, SentDiscounts(standIn, refund));
                Assert.Single(Search(erp, refund));
            }
        }

        [Fact]
        public void ErpRefundOrderCancelCancelsTheRefund()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                string refund = SubmitRefund(erp, "R1009", Submit(erp, Order("B1009")));
                string rMsg;
                // Refund cancel and refund payment are keyed by the refund's caller number. Once
                // cancelled, the refund drops out of search and its payment is refused.
                Assert.Equal(0, erp.ErpRefundOrderCancel(new List<string> { "R1009" }, out rMsg));
                Assert.Empty(Search(erp, refund));
                Assert.Equal(-1, erp.ErpRefundOrderPayment(new ErpPaymentInfo { B2C_JLBH = "R1009" }, out rMsg));
            }
        }

        [Fact]
        public void ErpRefundOrderPaymentMarksTheRefundPaid()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                string refund = SubmitRefund(erp, "R1010", Submit(erp, Order("B1010")));
                string rMsg;
                Assert.Equal(0, erp.ErpRefundOrderPayment(new ErpPaymentInfo { B2C_JLBH = "R1010", SKTNO = "P02" }, out rMsg));
                // A paid refund shows FKQK "1", as a paid order does.
                Assert.Equal("1", Assert.Single(Search(erp, refund)).FKQK);
            }
        }

        [Fact]
        public void ErpRefundOrderShConfirmsAStoredRefundOnly()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                SubmitRefund(erp, "R1011", Submit(erp, Order("B1011")));
                string rMsg;
                // Only a stored refund can be confirmed; R9999 gives -1.
                Assert.Equal(0, erp.ErpRefundOrderSh(new ErpFhInfo { B2C_JLBH = "R1011" }, out rMsg));
                Assert.Equal(-1, erp.ErpRefundOrderSh(new ErpFhInfo { B2C_JLBH = "R9999" }, out rMsg));
            }
        }

        [Fact]
        public void GetErpProductDisAnswersTheFirstBillOrNullWithoutOne()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                ProductDisResultInfo dis;
                string rMsg;
                Assert.Equal(0, erp.GetErpProductDis(new ProductDisInfo { productId = "20011", shopId = "S01" }, out dis, out rMsg));
                // Product 20011 in S01 has a bill, and its amounts come back as strings such as
                // "10.00" and "0.90".
                Assert.Equal(new[] { "5001", "10.00", "0.90", "20", "1", "1", "S01", "20011" },
                    new[] { dis.JLBH, dis.discountAmount, dis.rateDiscount, dis.CANZKSL, dis.XLZKLX, dis.FDINX, dis.shopId, dis.productId });
                // In S02 the product has no bill, yet the call still returns 0 and leaves dis
                // null, so callers must check for null and not only the result. An unknown product
                // gives -1 instead, as AFlagOtherThanZeroGivesMinusOneWithTheMessage shows.
                Assert.Equal(0, erp.GetErpProductDis(new ProductDisInfo { productId = "20011", shopId = "S02" }, out dis, out rMsg));
                Assert.Null(dis);
            }
        }

        [Fact]
        public void GetErpProductDis2AnswersTheBillWithItsRules()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                ProductDis2ResultInfo dis;
                string rMsg;
                Assert.Equal(0, erp.GetErpProductDis2(new ProductDisInfo { productId = "20021", shopId = "S01" }, out dis, out rMsg));
                Assert.Equal("6001", dis.JLBH);
                Assert.Equal("7001", dis.promRulesId);
                // The bill names one promRulesId, and promRulesInfoList holds its tiers in order:
                // productNum 2 at 0.90, then 3 at 0.80.
                Assert.Equal(new[] { "7001/2/0.90", "7001/3/0.80" }, dis.promRulesInfoList.Select(r => r.promRulesId + "/" + r.productNum + "/" + r.rateDiscount));
            }
        }

        [Fact]
        public void GetErpProductDisAndDisAnswersTheMemberTypesBill()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                ProductDisAndDisResultInfo dis;
                string rMsg;
                var query = new ProductDisAndDisInfo { productId = "20011", shopId = "S01", VipType = "2" };
                // The bill is chosen by VipType. Type 2 matches bill 8001 with its date and time
                // window. Type 1 has no bill, which gives 0 and null, as GetErpProductDis does
                // without a bill.
                Assert.Equal(0, erp.GetErpProductDisAndDis(query, out dis, out rMsg));
                Assert.Equal(new[] { "8001", "2026-01-01", "2027-12-31", "09:00", "12:00", "0.85" },
                    new[] { dis.JLBH, dis.beginDate, dis.endDate, dis.beginTime, dis.endTime, dis.rateDiscountBegin });
                query.VipType = "1";
                Assert.Equal(0, erp.GetErpProductDisAndDis(query, out dis, out rMsg));
                Assert.Null(dis);
            }
        }

        [Fact]
        public void AFlagOtherThanZeroGivesMinusOneWithTheMessage()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                List<SingleKSMResultInfo> styles;
                string rMsg;
                // For an unknown style code BaseErp returns -1 and leaves styles null. It passes
                // the ERP's message through unchanged as rMsg.
                Assert.Equal(-1, erp.GetKSMInfos(new SingleKSMInfo { SPCODE = "XX0000" }, out styles, out rMsg));
                Assert.Null(styles);
                Assert.Equal("款式码不存在:XX0000", rMsg);
                ProductDisResultInfo dis;
                Assert.Equal(-1, erp.GetErpProductDis(new ProductDisInfo { productId = "29999", shopId = "S01" }, out dis, out rMsg));
                Assert.Equal("商品不存在:29999", rMsg);
            }
        }

        [Fact]
        public void RefundOfAnUnknownOrderAndEditOfAnUnknownOrderAreRefused()
        {
            BaseErp erp;
            using (StandIns.Erp(out erp))
            {
                var refund = Order("R1012");
                refund.oldErpJLBH = "123";
                ErpOrderItemSubmitResultInfo result;
                string rMsg;
                Assert.Equal(-1, erp.ErpRefundOrderSubmit(refund, out result, out rMsg));
                Assert.Null(result);
                Assert.Contains("123", rMsg);
                // An edit (isUpdate true) of a caller number that was never submitted is refused
                // the same way.
                Assert.Equal(-1, erp.ErpOrderSubmit(Order("B1012"), true, out result, out rMsg));
                Assert.Contains("B1012", rMsg);
            }
        }

        [Fact]
        public void AnUnreachableServiceGivesMinusOneWithTheReason()
        {
            var erp = new BaseErp("http://127.0.0.1:" + StandIns.FreePort() + "/Service1.asmx");
            List<StockProductResultInfo> stock;
            string rMsg;
            Assert.Equal(-1, erp.GetStock(new List<StockProductInfo> { new StockProductInfo { productId = "20011", shopId = "S01" } }, out stock, out rMsg));
            Assert.Null(stock);
            Assert.False(string.IsNullOrEmpty(rMsg));
        }
    }
}
