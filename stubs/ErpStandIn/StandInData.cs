// Stand-in support: loads the stand-ins' data file and serves plain HTTP for two of them.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace ErpStandIn
{
    public static class StandInData
    {
        /// <summary>Reads data.json beside the running program.</summary>
        public static JObject Load()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            return JObject.Parse(File.ReadAllText(path, Encoding.UTF8));
        }
    }

    /// <summary>
    /// An HttpListener on 127.0.0.1 that answers one request at a time, so the stand-ins need no
    /// locks.
    /// </summary>
    public abstract class HttpStandIn : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        protected HttpStandIn(int port)
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                string reply, contentType = "text/plain; charset=utf-8";
                try
                {
                    string body;
                    using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                        body = reader.ReadToEnd();
                    reply = Answer(context.Request.Url.AbsolutePath, body, out contentType);
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    reply = ex.Message;
                }
                byte[] bytes = Encoding.UTF8.GetBytes(reply);
                context.Response.ContentType = contentType;
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        protected abstract string Answer(string path, string body, out string contentType);
    }
}
