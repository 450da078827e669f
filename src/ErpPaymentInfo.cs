/*
 * Models a payment submission as one header plus seven child lists covering amounts, line details,
 * salespeople, per-line payment methods, discounts and carriageInfo records. Money amounts are
 * decimal, while IDs, dates and index values are strings. Child records carry string INX and SP_ID
 * keys rather than object references. Every list starts null, and WRITEXSJL starts as "1".
 */
using System.Collections.Generic;

namespace Erplib
{
    /// <summary>
    /// 客户端门店付款后订单提交,成功返回预售ERP单号。
    /// </summary>
    public class ErpPaymentInfo
    {
        public string B2C_JLBH;
        public string JZRQ;
        public string JYSJ;
        public string SHDM;
        public string SKTNO;
        public string VIPID;
        /// <summary>
        /// 卡号
        /// </summary>
        public string HYK_NO;
        public string VIPTYPE;
        /// <summary>
        /// Set to "1" for each new instance, so that value is sent unless a caller overwrites it.
        /// </summary>
        public string WRITEXSJL = "1"; //线上必填
        public string SYY;
        public decimal XSJE;

        //  5:会加销售单;
        //  6:会员储值卡种类存款单;
        //  7:区别会加退单，不退积分金额
        public string TYPE;
        public string OLDSKTNO;
        public string OLDSKTJLBH;

        public string XFJLID; //POS销售单ID

        public List<XsjlmInfo> Xsjlmlist; //销售金额list；
        public List<XsjlcInfo> Xsjlclist; //销售单明细
        public List<XsjltInfo> Xsjltlist; //销售员list
        public List<XsjlcSkfsInfo> XSJLC_SKFSlist; //商品收款方式
        public List<carriageInfo> CARRIAGElist; //搭配商品list
        public List<xsjlc_zkInfo> XSJLC_ZKlist;
        /// <summary>
        /// The name is both the field and its element type here; C# resolves the generic argument
        /// to the GTSP_ZK_GXlist class defined below.
        /// </summary>
        public List<GTSP_ZK_GXlist> GTSP_ZK_GXlist;

    }

    public class XsjlmInfo
    {
        /// <summary>
        /// 付款方式
        /// </summary>
        public string SKFS; //付款方式
        public decimal SKJE; //实收金额
        public decimal YYJE; //应填金额
        public string BJ_COUPON;
    }

    public class XsjlcInfo
    {
        public string DBSPBJ;
        public string SP_ID;
        public string TICKINX;
        public string INX;
        public string SPCODE;
        public string BMDM;
        public decimal XSSL; //XSSL
        public string FDBH;
        public decimal LSDJ;
        public decimal XSJE;
        public decimal ZKJE;
        public decimal YHJE;
        public decimal MBZKJE;
        public decimal MBYH;
        public string BJ_ZSZ;
        public string BJ_MBJ;
    }

    public class XsjlcSkfsInfo
    {
        public string INX;
        public string SP_ID;
        public string SKFS;
        public decimal SKJE;
    }

    public class XsjltInfo
    {
        public string YYY;
        public string BMDM;
        public string INX;
    }

    /// <summary>
    /// ErpFhInfo.CARRIAGElist also uses this type, so a change to its fields alters both payloads.
    /// </summary>
    public class carriageInfo
    {
        public string DPKJLBH;
        public string TYPE;
        public string BMDM;
        public string HSMSP_ID;
        public decimal JE;
        public string GSBH;
        public string GSNAME;
    }

    public class xsjlc_zkInfo
    {
        public string INX;
        public string ZKLX;
        public decimal ZKJE;
        public decimal ZKL;
        public string REFNO;
        public string JSLBFAID; //促销活动ID
        public string ZKDBH;
        public string ZKDINX;
    }


    public class GTSP_ZK_GXlist
    {
        public string INX;
        public string BMDM;
        public string SP_ID;
        public string YZKSL;
    }
}
