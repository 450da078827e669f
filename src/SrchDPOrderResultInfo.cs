/*
 * Has the same five string fields as DPOrderResultInfo but is a separate type.
 */
namespace Erplib
{
    public class SrchDPOrderResultInfo
    {
        public string JLBH;
        public string SKTNO;
        public string DJRMC;
        public string FKQK;
        public string DJSJ;
    }
}
