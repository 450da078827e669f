#pragma warning disable 1591

using System.Runtime.Serialization;

namespace Erplib.CsErpWebService {
    
    // Data contracts of IErpService. Money is in int cents and counts are double; a class whose
    // members nothing in Erplib reads or writes is declared without members.

    [DataContract]
    public class Goods {
        /// <summary>
        /// No member sets Order, so the serializer writes them in ordinal alphabetical order, which
        /// this listing follows; adding or renaming a member moves its place in the XML.
        /// EmitDefaultValue stays true, so zero and false values are still sent, and as no member
        /// is IsRequired an element missing from a reply leaves the property at 0, false or null.
        /// </summary>
        [DataMember] public int BackDiscount { get; set; }
        [DataMember] public string BarCode { get; set; }
        [DataMember] public bool CanDecimal { get; set; }
        [DataMember] public int ChangeDiscount { get; set; }
        [DataMember] public string ClassType { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public int ContractId { get; set; }
        [DataMember] public bool CtrlNegSell { get; set; }
        [DataMember] public int DecreaseDiscount { get; set; }
        [DataMember] public int DecreasePreferential { get; set; }
        [DataMember] public int Discount { get; set; }
        [DataMember] public int DiscountBillId { get; set; }
        [DataMember] public int DiscountBillInx { get; set; }
        [DataMember] public double DiscountCount { get; set; }
        [DataMember] public int DiscountType { get; set; }
        [DataMember] public int DmBillId { get; set; }
        [DataMember] public int DmPrice { get; set; }
        [DataMember] public int FrontDiscount { get; set; }
        [DataMember] public int GoodsType { get; set; }
        [DataMember] public int GtspzkPrice { get; set; }
        [DataMember] public int Id { get; set; }
        [DataMember] public int Inx { get; set; }
        [DataMember] public int Logo { get; set; }
        [DataMember] public int MemberDiscount { get; set; }
        [DataMember] public int MinPrice { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public bool Packaged { get; set; }
        [DataMember] public int PreferentialMoney { get; set; }
        [DataMember] public int Price { get; set; }
        [DataMember] public double SaleCount { get; set; }
        [DataMember] public int SaleMoney { get; set; }
        [DataMember] public int ShopId { get; set; }
        [DataMember] public int Status { get; set; }
        [DataMember] public int Szspbj { get; set; }
        [DataMember] public int TicketId { get; set; }
        [DataMember] public string Unit { get; set; }
        [DataMember] public int VipPrice { get; set; }
        [DataMember] public int Wgbj { get; set; }
        /// <summary>
        /// Lower case sorts after capitals in ordinal order, so isCombo is written last.
        /// </summary>
        [DataMember] public bool isCombo { get; set; }
    }

    [DataContract]
    public class TicketInfo {
        [DataMember] public bool BackTicket { get; set; }
        [DataMember] public int Change { get; set; }
        /// <summary>
        /// A DateTime left unset is still written, as DateTime.MinValue.
        /// </summary>
        [DataMember] public System.DateTime CheckOutDate { get; set; }
        [DataMember] public int CrmBillId { get; set; }
        [DataMember] public string GroupbuyClientNo { get; set; }
        [DataMember] public int Id { get; set; }
        [DataMember] public string MangerCardNo { get; set; }
        [DataMember] public int OldId { get; set; }
        [DataMember] public string OldPosId { get; set; }
        [DataMember] public int PersonId { get; set; }
        [DataMember] public string PosId { get; set; }
        [DataMember] public int TotalMoney { get; set; }
    }

    [DataContract]
    public class Member {
        [DataMember] public int MemberId { get; set; }
        [DataMember] public string MemberNo { get; set; }
        [DataMember] public int MemberType { get; set; }
    }

    [DataContract]
    public class Payment {
        [DataMember] public int Id { get; set; }
        [DataMember] public int MorePayedMoney { get; set; }
        [DataMember] public int PayedMoney { get; set; }
    }

    [DataContract]
    public class BackDiscountBill {
        [DataMember] public int BillId { get; set; }
        [DataMember] public int DiscountMoney { get; set; }
        [DataMember] public double DiscountRate { get; set; }
        [DataMember] public double DiscountedCount { get; set; }
        [DataMember] public int Inx { get; set; }
        [DataMember] public double LimitCount { get; set; }
    }

    [DataContract]
    public class CountDiscountBill {
        [DataMember] public int BillId { get; set; }
        [DataMember] public int DiscountPrice { get; set; }
        [DataMember] public double DiscountRate { get; set; }
        [DataMember] public double EvenDiscountRate { get; set; }
        [DataMember] public int Inx { get; set; }
        [DataMember] public double MaxCount { get; set; }
        [DataMember] public double MinCount { get; set; }
        [DataMember] public double OddDiscountRate { get; set; }
    }

    /// <summary>
    /// Contracts with no members serialize as empty elements; on reading, child elements they do
    /// not declare are skipped, as none of these types implements IExtensionDataObject to keep
    /// them, so data the service sends in these shapes is lost on a round trip.
    /// </summary>
    [DataContract] public class CashCard { }
    [DataContract] public class Person { }
    [DataContract] public class PosInfo { }
    [DataContract] public class ConfigInfo { }
    [DataContract] public class BackGoods { }
    [DataContract] public class CrmConfig { }
    [DataContract] public class LimitSaleBill { }
    [DataContract] public class StampBill { }
    [DataContract] public class BuyOneAddOneBill { }
    [DataContract] public class DownLoadFile { }
    [DataContract] public class DownLoadData { }
    [DataContract] public class ComboGoods { }
    [DataContract] public class ManagerCard { }
    [DataContract] public class PayedOther { }
    [DataContract] public class PayedCash { }
    [DataContract] public class ReportData { }
    [DataContract] public class ReportSKFSData { }
    [DataContract] public class BFPay { }
    [DataContract] public class MobilePayConfig { }
    [DataContract] public class MobileTradeInfo { }
}

#pragma warning restore 1591
