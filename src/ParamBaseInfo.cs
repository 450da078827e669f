/*
 * Defines the request envelope that RequestPosService fills and signs and the response envelope
 * that RequestPosServiceJson deserializes; field names are the JSON keys.
 */
namespace Erplib
{
    public class ParamBaseInfo<T> where T : class
    {
        public string appId;
        public string sign;
        public string timestamp;
        public string version;
        public T data;
    }

    public class ResultBaseInfo<T> where T : class
    {
        public string retCode;
        public string retMessage;
        public string appId;
        public string sign;
        public string timestamp;
        public string version;
        public T data;
    }
}
