/*
 * Log appends timestamped lines to a per-day file under LogPath, with one process-wide lock around
 * the append. writeToEs sends a JSON document by POST to the "_doc" endpoint of an index, using a
 * base URL read from the EsUrl app setting. Failures in either method surface as exceptions to the
 * caller.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Text;

namespace Common
{
    /// <summary>
    /// 日志帮助类：错误日志写入文件，支付记录写入ElasticSearch
    /// </summary>
    public static class LoggerHelper
    {
        /// <summary>
        /// 日志目录
        /// </summary>
        public static string LogPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");

        /// <summary>
        /// One lock is shared by every Log call in this process; it does not coordinate with other
        /// processes writing the same file.
        /// </summary>
        private static readonly object _lock = new object();

        /// <summary>
        /// 写错误日志，按天一个文件
        /// </summary>
        /// <param name="msg">日志内容</param>
        public static void Log(string msg)
        {
            lock (_lock)
            {
                // CreateDirectory does nothing when the folder exists, so it runs on every call
                // and picks up any new value assigned to the public LogPath.
                Directory.CreateDirectory(LogPath);
                // The file is named after the day as eight digits plus ".log", and each line
                // begins with a millisecond timestamp.
                File.AppendAllText(Path.Combine(LogPath, DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + msg + Environment.NewLine, Encoding.UTF8);
            }
        }

        /// <summary>
        /// 把一条json文档写入ElasticSearch的索引，失败时抛出异常
        /// </summary>
        /// <param name="cpnId">企业编号</param>
        /// <param name="erpCpnId">ERP企业编号</param>
        /// <param name="area">区域代码</param>
        /// <param name="payId">第三方商户订单号</param>
        /// <param name="payChannel">支付渠道</param>
        /// <param name="json">文档内容</param>
        /// <param name="index">索引名</param>
        public static void writeToEs(string cpnId, string erpCpnId, string area, string payId, string payChannel, string json, string index)
        {
            // TrimEnd lets EsUrl end with or without "/"; the index "payrecord" yields base +
            // "/payrecord/_doc". A missing EsUrl setting throws a NullReferenceException here.
            string url = ConfigurationManager.AppSettings["EsUrl"].TrimEnd('/') + "/" + index + "/_doc";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";
            req.ContentType = "application/json";
            req.Timeout = 30 * 1000;//响应时间
            byte[] data = Encoding.UTF8.GetBytes(json);
            // ContentLength is the UTF-8 byte count, which exceeds the character count for Chinese
            // text, and it must be set before the request stream is opened.
            req.ContentLength = data.Length;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
            }
            // GetResponse throws a WebException on an error status, so a rejected document reaches
            // the caller. Closing the response releases the connection.
            req.GetResponse().Close();
        }
    }
}
