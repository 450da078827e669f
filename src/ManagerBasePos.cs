/*
 * Sends signed JSON POST requests to a POS web service and turns the replies into typed objects.
 * RequestPosService checks its inputs, wraps the payload in a ParamBaseInfo with appId, a local
 * timestamp, version and an MD5 sign, and passes it to RequestPosServiceJson. That method logs the
 * request with passWord masked, posts it through RequestPostJsonData and deserializes the reply
 * into ResultBaseInfo<R>. Errors come back as a null result with text in rMsg rather than as
 * exceptions. The four connection settings are protected properties, and all of them are read on
 * every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using BFLogFactory;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.IO;
using System.Net;


namespace Erplib
{
    public class ManagerBasePos
    {
        /// <summary>
        /// Static, so one logger named "managerPos" is shared by every instance and every derived
        /// class.
        /// </summary>
        protected static BFLogFactory.LogWriter _log_pos = new BFLogFactory.LogWriter("managerPos");

        private string _webservicebaseurl;
        private string _appId;
        private string _appkey;
        private string _version;

        /// <summary>
        /// Joined to actionRoute with a "/" in RequestPosService, so a trailing slash here would
        /// produce a double slash in the URL.
        /// </summary>
        protected string WebServiceBaseUrl
        {
            get { return _webservicebaseurl; }
            set { _webservicebaseurl = value; }
        }
        protected string AppId
        {
            get { return _appId; }
            set { _appId = value; }
        }
        /// <summary>
        /// Used only inside the sign: it is added to the hashed text but never placed in the
        /// request body.
        /// </summary>
        protected string AppKey
        {
            get { return _appkey; }
            set { _appkey = value; }
        }
        protected string Version
        {
            get { return _version; }
            set { _version = value; }
        }


        /// <summary>
        /// Returns null with rMsg set, before any network call, when the base URL or route is empty
        /// or the payload is null. Otherwise rMsg comes from RequestPosServiceJson. A non-null
        /// result only means the reply parsed; its retCode is not inspected here.
        /// </summary>
        protected ResultBaseInfo<R> RequestPosService<T, R>(string actionRoute, T paramDataInfo, out string rMsg)
            where T : class
            where R : class
        {
            rMsg = string.Empty;
            ResultBaseInfo<R> result = null;
            if (string.IsNullOrEmpty(WebServiceBaseUrl) || string.IsNullOrEmpty(actionRoute) || paramDataInfo == null)
            {
                rMsg = "服务地址和参数不可以为空";
                return result;
            }


            ParamBaseInfo<T> param = new ParamBaseInfo<T>();

            param.appId = AppId;
            // The same timestamp string is sent and signed, so the two always match.
            param.timestamp = GetDateTimeSpanStr();
            param.version = Version;
            param.data = paramDataInfo;


            // The sign covers only appid, timestamp, version and appkey, in this order; the data
            // payload is not part of it. These keys are lowercase, while the JSON fields are named
            // appId and so on.
            Dictionary<string, string> dicSign = new Dictionary<string, string>();
            dicSign.Add("appid", param.appId);
            dicSign.Add("timestamp", param.timestamp);
            dicSign.Add("version", param.version);
            dicSign.Add("appkey", AppKey);
            param.sign = MakeSign(dicSign);


            string posServiceUrl = WebServiceBaseUrl + "/" + actionRoute;

            result = RequestPosServiceJson<T, R>(posServiceUrl, param, out rMsg);
            return result;
        }

        protected ResultBaseInfo<R> RequestPosServiceJson<T, R>(string ServiceUrl, ParamBaseInfo<T> paramObj, out string rMsg)
            where T : class
            where R : class
        {
            rMsg = string.Empty;
            ResultBaseInfo<R> result = null;
            try
            {
                // Serialization sits inside the try, so a payload that Json.NET cannot serialize
                // is also reported through rMsg.
                string dataJson = JsonConvert.SerializeObject(paramObj);
                _log_pos.Info("PosService-Request", new object[] { ServiceUrl, MaskPassword(dataJson) });
                string respsonse = RequestPostJsonData(ServiceUrl, dataJson);
                _log_pos.Info("PosService-Respond", new object[] { respsonse });

                // An empty or non-JSON reply throws here and lands in the catch; fields missing
                // from a valid reply stay null or default.
                result = JsonConvert.DeserializeObject<ResultBaseInfo<R>>(respsonse);
            }
            catch (Exception ex)
            {
                _log_pos.Info("PosService-Exception", new object[] { paramObj, ex });
                rMsg = "Pos服务异常:" + ex.Message;
            }
            return result;
        }

        private string MaskPassword(string json)
        {
            if (string.IsNullOrEmpty(json))
                return json;
            // Replaces the string value of any "passWord" key with ***, so {"passWord":"1234"} is
            // logged as {"passWord":"***"}; the match is case-sensitive, and the body that is
            // actually sent keeps the real value.
            return Regex.Replace(json, "(\"passWord\"\\s*:\\s*\")[^\"]*(\")", "$1***$2");
        }

        private string GetDateTimeSpanStr()
        {
            // Uses DateTime.Now, so the server receives the machine's local time, not UTC.
            return DateTime.Now.ToString("yyyyMMddHHmmss");
        }


        /// <summary>
        /// Joins the pairs as key=value with &amp;, in dictionary enumeration order without
        /// sorting, drops the leading &amp;, then hashes the result. With appid a, timestamp T,
        /// version 1 and appkey k, the hashed text is
        /// appid=a&amp;timestamp=T&amp;version=1&amp;appkey=k. A null value contributes nothing, as
        /// in appid=&amp;. An empty dictionary would make Substring(1) throw; RequestPosService
        /// always passes four entries.
        /// </summary>
        private string MakeSign(Dictionary<string, string> dic)
        {
            string result = string.Empty;
            if (dic == null)
                return result;

            string sortKeyVal = string.Empty;
            foreach (var pair in dic)
            {
                sortKeyVal += "&" + pair.Key + "=" + pair.Value;
            }
            sortKeyVal = sortKeyVal.Substring(1);

            result = GetMD5(sortKeyVal, "UTF-8");
            // GetMD5 produces lowercase hex, so upper-casing gives the 32-character uppercase form
            // that is sent as sign.
            result = result.ToUpper();

            return result;
        }
        private string GetMD5(string inputstr, string _input_charset)
        {
            //首先用MD5加密算法产生字节数组
            MD5 md5_obj = new MD5CryptoServiceProvider();
            byte[] input_byteArray = md5_obj.ComputeHash(Encoding.GetEncoding(_input_charset).GetBytes(inputstr));
            //将加密后的字节数组转换成字符串
            StringBuilder strbul_ret = new StringBuilder(32);

            for (int pos = 0; pos < input_byteArray.Length; pos++)
            {
                // "x" drops leading zeros, so PadLeft restores them: byte 10 becomes "a" and then
                // "0a", keeping two characters per byte.
                strbul_ret.Append(input_byteArray[pos].ToString("x").PadLeft(2, '0'));
            }

            return strbul_ret.ToString();
        }


        private string RequestPostJsonData(string POSTURL, string PostData)
        {
            string strResult = string.Empty;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(POSTURL);
            request.Method = "POST";
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] postData = encoding.GetBytes(PostData);
            request.ContentType = "application/json";
            request.ContentLength = postData.Length;
            // The 15000 ms limit applies to GetRequestStream and GetResponse; a timeout raises
            // WebException, which RequestPosServiceJson catches.
            request.Timeout = 15000;
            using (Stream requestStream = request.GetRequestStream())
            {
                requestStream.Write(postData, 0, postData.Length);
                requestStream.Close();
            }
            // A non-success HTTP status makes GetResponse throw WebException, so error bodies are
            // never read here.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            // The body is decoded as UTF-8 whatever charset the response declares.
            Encoding enc = Encoding.GetEncoding("UTF-8");
            using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), enc))
            {
                strResult = streamReader.ReadToEnd();
                streamReader.Close();
            }
            return strResult;
        }

    }
}
