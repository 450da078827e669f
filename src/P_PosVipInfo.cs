/*
 * Defines the member lookup by card number. The reply is an array, so one card can yield several
 * records or none, and every detail field is a string, unlike the int and double fields in the
 * request vip blocks.
 */
namespace Erplib
{
    /// <summary>
    /// 根据卡号获取会员信息
    /// </summary>
    public class P_PosVipInfo
    {
        public string vipno;//卡号
        public string certifyType;
        public string sktno;
        public string fdbh;
    }


    /// <summary>
    /// 根据卡号获取会员信息
    /// </summary>
    public class R_PosVipInfo
    {
        public R_PosVipDetailInfo[] vipinfo;
    }

    public class R_PosVipDetailInfo
    {
        public string id;
        public string number;
        public string typeId;
        public string preferentialMode;
        public string typeName;
        public string name;
        public string validCent;
        public string maxSaleMoney;
        public string saleMoney;//已支付金额
    }
}
