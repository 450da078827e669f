/*
 * Defines query and reply shapes. SingleXSMInfo carries lookup keys, including BARCODE, the reply
 * types return all of their values as strings, and ChangeSPLSDJInfo sends a new LSDJ as a decimal.
 */
namespace Erplib
{
    /// <summary>
    ///  查询商品销售码信息
    /// </summary>
    public class SingleXSMInfo
    {
        public string XSMSP_ID;//销售码商品ID
        public string SPCODE;
        public string BMDM;
        public string SBID;
        public string ShopId;
        public string SHDM;

        public string BARCODE;
    }

    /// 销售码信息
    public class SingleXSMResultInfo
    {
        public string XSMSP_ID;
        public string NAME;
        public string DEPTID;
        public string SX1;
        public string SX2;
        /// <summary>
        /// LSDJ and KCSL are strings here, unlike the decimal LSDJ in ChangeSPLSDJInfo and
        /// SPXSMInfo, so they must be parsed before arithmetic.
        /// </summary>
        public string LSDJ;
        public string KCSL;

        public string KSMSP_ID;
        public string HSMSP_ID;
    }

    public class SingleKSMResultInfo
    {
        public string KSMSP_ID; //款式码id
        public string MC;
    }

    public class SingleSPSXResultInfo
    {
        public string KSMSP_ID;
        public string SX1; //第一属性
        public string SX2; //第二属性
    }

    public class ChangeSPLSDJInfo
    {
        public string MCID;  //ERP母车ID
        public string XSMSP_ID;  
        public decimal LSDJ; //改后零售单价
    }
}
