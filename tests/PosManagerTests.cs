/*
 * Runs PosManager against the POS service that StandIns.Pos starts on a port from
 * StandIns.FreePort; each test starts its own and disposes it when its using block ends. A sale
 * runs in a fixed order. First a prepare call (SavePreparePayMoney, its NoDiscount form, or a
 * PrepareMakeOrder form that takes a card number) returns a jlbh. SavePayments then pays against
 * that jlbh and reports the balance left, and SaveCommitTransaction, refused until the balance is
 * paid, returns the member points. A refusal comes back as null with rMsg such as
 * 获取会员接口失败(20)：会员卡不存在, giving the code in brackets and the service's message; an unreachable
 * service gives a message starting with Pos服务异常:.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Erplib.Tests
{
    public class PosManagerTests
    {
        /// <summary>
        /// Shared cart. Barcode …101 at 350 each, taken twice, gives 700, and …102 once gives 800,
        /// so 3 items at 1500 in all; every prepare test starts from these figures.
        /// </summary>
        private static readonly List<P_PosPreparePayGoodsInfo> Lines = new List<P_PosPreparePayGoodsInfo> {
            new P_PosPreparePayGoodsInfo { barCode = "6930000000101", saleCount = 2 },
            new P_PosPreparePayGoodsInfo { barCode = "6930000000102", saleCount = 1 } };

        /// <summary>
        /// A member of type 2. The prepare tests show this type gets 10% off: 1500 becomes 1350,
        /// with 150 discount. The type 1 member 8000001 pays the full 1500.
        /// </summary>
        private static readonly P_PosPreparePayVipInfo GoldMember = new P_PosPreparePayVipInfo { id = "502", number = "8000002", typeId = 2, preferentialMode = 1 };

        /// <summary>
        /// The default key is the one the service accepts; ARefusalGivesNullWithItsCodeAndMessage
        /// shows any other key refused with code 11.
        /// </summary>
        private static PosManager Manager(int port, string appKey = "standin-key-01")
        {
            return new PosManager("http://127.0.0.1:" + port + "/pos", "pos01", appKey, "1.0");
        }

        /// <summary>
        /// Pays money against a prepared jlbh and returns the answer, or null when refused.
        /// payMoney uses the same units as the prepare totals, so 1000 plus 500 settles a 1500
        /// sale.
        /// </summary>
        private static R_PosPaymentsInfo Pay(PosManager pos, string jlbh, int money, out string rMsg)
        {
            return pos.SavePayments(new P_PosPaymentsInfo { jlbh = jlbh, sktno = "01", id = 1, payMoney = money, payNumber = "W1" }, out rMsg);
        }

        [Fact]
        public void EmptyBaseUrlAnswersNullWithMessage()
        {
            PosManager pos = new PosManager("", "app", "key", "1.0");
            string rMsg;
            // An empty address alone gives a null answer with this message; no service is running
            // in this test.
            Assert.Null(pos.GetVipOneInfo("8000001", "1", "01", "1", out rMsg));
            Assert.Equal("服务地址和参数不可以为空", rMsg);
        }

        [Fact]
        public void GetVipOneInfoAnswersTheMemberOfACard()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                string rMsg;
                var vip = Manager(port).GetVipOneInfo("8000002", "1", "01", "1", out rMsg);
                // Card 8000002 is the member GoldMember stands for: id 502, type 2. The numbers
                // come back as strings.
                Assert.Equal(new[] { "502", "李四", "2", "3000" }, new[] { vip.id, vip.name, vip.typeId, vip.validCent });
                Assert.Equal("", rMsg);
            }
        }

        [Fact]
        public void GetGoodsInfoPricesTheGoodsByCount()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                string rMsg;
                // Price 350 times count 3 gives saleMoney 1050, and the count comes back as the
                // string "3".
                var goods = Manager(port).GetGoodsInfo(null, "6930000000101", "3", "01", "1", out rMsg);
                Assert.Equal(new[] { "牛奶", "350", "3", "1050" }, new[] { goods.name, goods.price, goods.saleCount, goods.saleMoney });
            }
        }

        [Fact]
        public void GetGoodsListInfoPricesAListWithoutDiscount()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                string rMsg;
                var items = Lines.Select(l => new P_PosGetGoodsListItemInfo { barCode = l.barCode, saleCount = l.saleCount }).ToList();
                var vip = new P_PosGetGoodsListVipInfo { number = "8000002", typeId = 2 };
                // Pricing the cart applies no member discount. Even the type 2 member gets
                // totalDiscount 0 and the list prices 700 and 800.
                var priced = Manager(port).GetGoodsListInfo(items, vip, "07", "01", "1", out rMsg);
                Assert.Equal(1500, priced.totalMoney);
                Assert.Equal(0, priced.totalDiscount);
                Assert.Equal(3, priced.count);
                Assert.Equal(new[] { 700, 800 }, priced.goodsList.Select(g => g.saleMoney));
            }
        }

        [Fact]
        public void SavePreparePayMoneyAppliesTheMemberTypesDiscount()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                string rMsg;
                // With GoldMember the total is 1500 less 10%: 1350, with 150 discount. jlbh is the
                // number that later payments and the commit use.
                var prepared = Manager(port).SavePreparePayMoney(Lines, GoldMember, "07", "01", "1", 1, 0, -1, null, out rMsg);
                Assert.False(string.IsNullOrEmpty(prepared.jlbh));
                Assert.Equal(1350, prepared.totalMoney);
                Assert.Equal(150, prepared.totalDiscount);
            }
        }

        [Fact]
        public void SavePreparePayMoneyNoDiscountKeepsFullPrices()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                string rMsg;
                // The NoDiscount form applies no discount for the member's type, so the same cart
                // and member give 1500 with no discount.
                var prepared = Manager(port).SavePreparePayMoneyNoDiscount(Lines, GoldMember, "07", "01", "1", 1, 0, 0, out rMsg);
                Assert.False(string.IsNullOrEmpty(prepared.jlbh));
                Assert.Equal(1500, prepared.totalMoney);
                Assert.Equal(0, prepared.totalDiscount);
            }
        }

        [Fact]
        public void SavePaymentsAnswersTheBalanceLeft()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                var pos = Manager(port);
                string rMsg;
                // No member and no discount, so the sale totals 1500.
                var prepared = pos.SavePreparePayMoneyNoDiscount(Lines, null, "07", "01", "1", 1, 0, 0, out rMsg);
                // Each payment answers what is still owed: 1500 − 1000 leaves "500", then 500 more
                // leaves "0".
                Assert.Equal("500", Pay(pos, prepared.jlbh, 1000, out rMsg).balance);
                Assert.Equal("0", Pay(pos, prepared.jlbh, 500, out rMsg).balance);
                // An unknown jlbh is refused with code 30 and a message naming it.
                Assert.Null(Pay(pos, "1", 500, out rMsg));
                Assert.Equal("付款接口失败(30)：交易不存在:1", rMsg);
            }
        }

        [Fact]
        public void SaveCommitTransactionNeedsFullPaymentAndAnswersThePoints()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                var pos = Manager(port);
                string rMsg;
                var member = new P_PosPreparePayVipInfo { id = "501", number = "8000001", typeId = 1 };
                // A type 1 member gets no discount, so the sale stays at 1500.
                var prepared = pos.SavePreparePayMoney(Lines, member, "07", "01", "1", 1, 0, -1, null, out rMsg);
                Pay(pos, prepared.jlbh, 1000, out rMsg);
                // After paying 1000 of the 1500, the commit is refused with code 31.
                Assert.Null(pos.SaveCommitTransaction(prepared.jlbh, "07", "01", "1", out rMsg));
                Assert.Contains("(31)", rMsg);
                Pay(pos, prepared.jlbh, 500, out rMsg);
                // Once the sale is fully paid, the commit gives cent 15 for the 1500 sale,
                // together with the member's totalCent.
                var committed = pos.SaveCommitTransaction(prepared.jlbh, "07", "01", "1", out rMsg);
                Assert.Equal("15", committed.cent);
                Assert.Equal("135", committed.totalCent);
            }
        }

        [Fact]
        public void PrepareMakeOrderLooksUpTheMemberThenPrepares()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                string rMsg;
                // Card 8000002 is looked up first, so the type 2 discount applies and the total is
                // 1350; rMsg is empty on success.
                var prepared = Manager(port).PrepareMakeOrder("8000002", "1", "07", "01", "1", "1", "0", Lines, -1, null, out rMsg);
                Assert.Equal(1350, prepared.totalMoney);
                Assert.Equal("", rMsg);
            }
        }

        [Fact]
        public void PrepareMakeOrderNoDiscountTakesAnUnknownCardAsTheDefaultMember()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                var pos = Manager(port);
                string rMsg;
                // An unknown card does not stop the NoDiscount form. It goes on with a default
                // member, so the commit still earns 15 points for 1500.
                var prepared = pos.PrepareMakeOrderNoDiscount("8009999", "1", "07", "01", "1", "1", "0", "0", Lines, out rMsg);
                Assert.Equal(1500, prepared.totalMoney);
                Assert.Equal("", rMsg);
                Pay(pos, prepared.jlbh, 1500, out rMsg);
                Assert.Equal("15", pos.SaveCommitTransaction(prepared.jlbh, "07", "01", "1", out rMsg).cent);
            }
        }

        [Fact]
        public void PrepareMakeOrderGoesOnWithoutAMemberWhenTheCardIsUnknown()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                var pos = Manager(port);
                string rMsg;
                // For the same unknown card, the discount form goes on without a member. The total
                // is 1500 and the commit earns 0 points, against 15 in the test above.
                var prepared = pos.PrepareMakeOrder("8009999", "1", "07", "01", "1", "1", "0", Lines, -1, null, out rMsg);
                Assert.Equal(1500, prepared.totalMoney);
                Assert.Equal("", rMsg);
                Pay(pos, prepared.jlbh, 1500, out rMsg);
                Assert.Equal("0", pos.SaveCommitTransaction(prepared.jlbh, "07", "01", "1", out rMsg).cent);
            }
        }

        [Fact]
        public void NonNumericJylxAndOrderNumbersAreRefused()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                var pos = Manager(port);
                string rMsg;
                // Arguments that hold numbers as strings are checked. The sixth gives the 渠道类型
                // message, the seventh the 线上订单号 message, and the eighth, in the NoDiscount form
                // only, the 线上退单原单号 message; "1" and "0" pass.
                Assert.Null(pos.PrepareMakeOrder("8000002", "1", "07", "01", "1", "x", "0", Lines, -1, null, out rMsg));
                Assert.Equal("渠道类型数据格式无效", rMsg);
                Assert.Null(pos.PrepareMakeOrder("8000002", "1", "07", "01", "1", "1", "x", Lines, -1, null, out rMsg));
                Assert.Equal("线上订单号格式无效", rMsg);
                Assert.Null(pos.PrepareMakeOrderNoDiscount("8000002", "1", "07", "01", "1", "x", "0", "0", Lines, out rMsg));
                Assert.Equal("渠道类型数据格式无效", rMsg);
                Assert.Null(pos.PrepareMakeOrderNoDiscount("8000002", "1", "07", "01", "1", "1", "x", "0", Lines, out rMsg));
                Assert.Equal("线上订单号格式无效", rMsg);
                Assert.Null(pos.PrepareMakeOrderNoDiscount("8000002", "1", "07", "01", "1", "1", "0", "x", Lines, out rMsg));
                Assert.Equal("线上退单原单号格式无效", rMsg);
            }
        }

        [Fact]
        public void PosCouponCommitAnswersABillAndTheSumOfTheBalances()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                string rMsg;
                var commit = new P_PosCouponCommit { sktno = "01", jlbh = "10077", fdbh = "3", couponPayments = new List<P_PosCouponCommitInfo> {
                    new P_PosCouponCommitInfo { couponType = 1, balance = 20.5 }, new P_PosCouponCommitInfo { couponType = 2, balance = 30 } } };
                // transMoney is the sum of the coupon balances, 20.5 + 30 = 50.5. transId is jlbh
                // read as a number, and serverBillId is a positive id from the service.
                var bill = Manager(port).PosCouponCommit(commit, out rMsg);
                Assert.True(bill.serverBillId > 0);
                Assert.Equal(50.5, bill.transMoney);
                Assert.Equal(10077, bill.transId);
            }
        }

        [Fact]
        public void PosCouponCancelNeedsACommittedBill()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                var pos = Manager(port);
                string rMsg;
                // A commit with no coupons still gives a bill that can be cancelled.
                var bill = pos.PosCouponCommit(new P_PosCouponCommit { jlbh = "1", couponPayments = new List<P_PosCouponCommitInfo>() }, out rMsg);
                var cancel = new P_PosCouponCancel { serverBillId = bill.serverBillId, transId = bill.transId };
                Assert.NotNull(pos.PosCouponCancel(cancel, out rMsg));
                // A bill can be cancelled only once; the second try is refused with code 40.
                Assert.Null(pos.PosCouponCancel(cancel, out rMsg));
                Assert.StartsWith("券取消接口失败(40)", rMsg);
            }
        }

        [Fact]
        public void TheDefaultConstructorReadsTheCallersAppSettings()
        {
            // A fresh domain reads the caller's config as a program does: under Mono, reading
            // Erplib's Settings elsewhere in this domain hides appSettings from ConfigurationManager.
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile };
            var caller = AppDomain.CreateDomain("caller", null, setup);
            try
            {
                // The fixed port has to match the POS address in the test's config, because the
                // default constructor gets its settings there and not from arguments. The service
                // is disposed once the callback returns, before the check.
                using (StandIns.Pos(18093))
                    caller.DoCallBack(LookUpAMemberWithTheDefaultConstructor);
                // The answer crosses domains through SetData and GetData; 张三 is the name on card
                // 8000001.
                Assert.Equal("张三", caller.GetData("answer"));
            }
            finally
            {
                // Unloading in finally removes the domain even when the check fails.
                AppDomain.Unload(caller);
            }
        }

        private static void LookUpAMemberWithTheDefaultConstructor()
        {
            string rMsg;
            var vip = new PosManager().GetVipOneInfo("8000001", "1", "01", "1", out rMsg);
            // On failure rMsg is stored in place of the name, so a failed assertion shows the
            // reason instead of null.
            AppDomain.CurrentDomain.SetData("answer", vip == null ? rMsg : vip.name);
        }

        [Fact]
        public void ARefusalGivesNullWithItsCodeAndMessage()
        {
            int port = StandIns.FreePort();
            using (StandIns.Pos(port))
            {
                string rMsg;
                // An unknown card gives code 20; a wrong key fails the request's signature and
                // gives code 11.
                Assert.Null(Manager(port).GetVipOneInfo("8009999", "1", "01", "1", out rMsg));
                Assert.Equal("获取会员接口失败(20)：会员卡不存在", rMsg);
                Assert.Null(Manager(port, "wrong-key").GetVipOneInfo("8000001", "1", "01", "1", out rMsg));
                Assert.Equal("获取会员接口失败(11)：签名错误", rMsg);
            }
            // The using block has ended, so the service is disposed and the same port no longer
            // answers. PosManager then reports an exception message instead of a refusal code.
            Assert.Null(Manager(port).GetVipOneInfo("8000001", "1", "01", "1", out string unreachable));
            Assert.StartsWith("Pos服务异常:", unreachable);
        }
    }
}
