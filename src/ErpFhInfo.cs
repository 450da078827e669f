/*
 * Pairs one B2C_JLBH with its carriageInfo list, which starts null.
 */
using System.Collections.Generic;

namespace Erplib
{
    public class ErpFhInfo
    {
        public string B2C_JLBH;
        public List<carriageInfo> CARRIAGElist; //搭配商品list
    }
}
