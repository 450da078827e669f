// Stand-in for the outside logging library BFLogFactory: only the members Erplib calls.
using System;
using System.IO;
using Newtonsoft.Json;

namespace BFLogFactory
{
    /// <summary>
    /// Appends one line per call (time, level, title, the values as JSON) to log/NAME.log beside
    /// the running program.
    /// </summary>
    public class LogWriter
    {
        private static readonly object fileLock = new object();
        private static readonly JsonSerializerSettings jsonSettings = new JsonSerializerSettings
        {
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore
        };
        private readonly string name;

        public LogWriter(string name)
        {
            this.name = name;
        }

        public void Info(string title, params object[] values)
        {
            Write("INFO", title, values);
        }

        public void Error(string title, params object[] values)
        {
            Write("ERROR", title, values);
        }

        private void Write(string level, string title, object[] values)
        {
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + level + "\t" + title + "\t"
                + JsonConvert.SerializeObject(values, jsonSettings) + Environment.NewLine;
            lock (fileLock)
            {
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, name + ".log"), line);
            }
        }
    }
}
