/*
 * Groups a header of four string keys with a list of SPXSMInfo entries, each holding a name,
 * attribute strings and a decimal LSDJ; the list starts null.
 */
using System.Collections.Generic;

namespace Erplib
{
    public class SaveSPXSMInfo
    {
        public string SHDM;
        public string FDBH;
        public string KSMSP_ID;
        public string BMDM;

        public List<SPXSMInfo> ListSPXSM;
    }

    public class SPXSMInfo
    {
        public string NAME;

        public string SPMZ;
        public string SXVAL1;
        public string SXVAL2;
        public decimal LSDJ;
    }

}
