/*
 * Returns one order's five fields, all as unparsed strings.
 */
namespace Erplib
{
    public class DPOrderResultInfo
    {
        public string JLBH;
        public string SKTNO;
        public string DJRMC;
        public string FKQK;
        public string DJSJ;
    }
}
