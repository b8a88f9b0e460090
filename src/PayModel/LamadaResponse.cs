/*
 * Wraps a response holding a numeric network status code and a list of PayRecord entries.
 */
using System.Collections.Generic;
using NORVADEX.Pay.EvroLin.PayRecord;

namespace PayModel
{
    public class LamadaResponse
    {
        /// <summary>
        /// 返回网络状态码
        /// </summary>
        public int statusCode { get; set; }

        public List<PayRecord> data { get; set; }
    }
}
