namespace Erplib
{
    /// <summary>
    /// 首次查询是否可以上传款式码信息
    /// </summary>
    public class SingleKSMInfo
    {
        /// <summary>
        /// Request sent before the first upload of style-code data; every field is a string, so
        /// codes go on the wire exactly as set.
        /// </summary>
        public string SPCODE; //款号
        public string BMDM;   //部门
        public string SBID;   //视图ID
        public string ShopId;
        public string SHDM;
    }
}
