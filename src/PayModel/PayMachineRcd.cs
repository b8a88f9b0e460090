using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Common.Enums;
using Common;
using PayModel.Common;

namespace PayModel
{
    /// <summary>
    /// 服务器通讯记录
    /// </summary>
    public class PayMachineRcd
    {
        /// <summary>
        /// 企业号
        /// </summary>
        public string CpnId { get; set; }
        /// <summary>
        /// 通讯端口号
        /// </summary>
        public string Port { get; set; }
        /// <summary>
        /// 文件地址
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// 服务器端口
        /// </summary>
        public string Localport { get; set; }
        /// <summary>
        /// 7.0上报版本
        /// </summary>
        public string Version { get; set; } = CustomParameterHelper.LoclVersion;
    }
    /// <summary>
    /// This holds only the company and port of the record, without the path or the version.
    /// </summary>
    public class PayMachineRcdACT
    {
        /// <summary>
        /// 企业号
        /// </summary>
        public string CpnId { get; set; }
        /// <summary>
        /// 通讯端口号
        /// </summary>
        public string Port { get; set; }
    }

}
