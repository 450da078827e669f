/*
 * Defines a search request of six string filters and a result whose five string fields match
 * DPOrderResultInfo.
 */
namespace Erplib
{
    public class SrchDPOrder_XSMInfo
    {
        public string SHDM;
        public string ShopId;
        public string BMDM;
        public string SPCODE;
        public string SPNAME;
        public string DJSJ;
    }

    public class SrchDPOrder_XSMResultInfo
    {
        public string JLBH;
        public string SKTNO;
        public string DJRMC;
        public string FKQK;
        public string DJSJ;
    }  


}
