/*
 * Reads ErpCpnId, Area and LoclVersion from appSettings once, when the class is first used, and
 * exposes them read-only.
 */
using System.Configuration;

namespace PayModel.Common
{
    public static class CustomParameterHelper
    {
        /// <summary>
        /// CPN_ID
        /// </summary>
        public static string ErpCpnId { get; } = System.Configuration.ConfigurationManager.AppSettings["ErpCpnId"];

        /// <summary>
        /// This is null when the Area key is absent, and PayBase's fallback then stores null.
        /// </summary>
        public static string Area { get; } = System.Configuration.ConfigurationManager.AppSettings["Area"];

        /// <summary>
        /// 本地上报版本
        /// </summary>
        public static string LoclVersion { get; } = System.Configuration.ConfigurationManager.AppSettings["LoclVersion"];
        
    }
}
