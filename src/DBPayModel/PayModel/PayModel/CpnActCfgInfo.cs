using Common.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace DBPayModel.PayModel.PayModel
{
    /// <summary>
    /// 账户配置
    ///  表示前置机对应通道支付配置
    /// </summary>
    [Serializable]
    public class CpnActCfgInfo
    {
        /// <summary>
        /// 主键编号
        /// </summary>
        [DescriptionAttribute("主键编号"), Key, Column(Order = 0)]
        public string ID { get; set; }
        /// <summary>
        /// 企业编号
        /// </summary>
        [DescriptionAttribute("企业编号"), Key, Column(Order = 1)]
        public string CpnID { get; set; }
        /// <summary>
        /// 机构编号
        /// </summary>
        [DescriptionAttribute("机构编号"), Key, Column(Order = 2)]
        public string OrgID { get; set; }
        /// <summary>
        /// 业务时间
        /// </summary>
        [DescriptionAttribute("业务时间")]
        public DateTime Dt { get; set; }
        /// <summary>
        /// 支付方式
        /// </summary>
        [DescriptionAttribute("支付方式")]
        public string PayTyp { get; set; }
        /// <summary>
        /// 支付通道
        /// </summary>
        [DescriptionAttribute("支付通道")]
        public Enum_ChannelType PayChannel { get; set; }
        /// <summary>
        /// 账户别名
        /// </summary>
        [DescriptionAttribute("账户别名")]
        public string AlisNme { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        [DescriptionAttribute("操作人")]
        public string Operation { get; set; }
        /// <summary>
        /// 审核状态
        /// </summary>
        [DescriptionAttribute("审核状态")]
        public int TrialStt { get; set; }
        /// <summary>
        /// 账户配置信息
        /// </summary>
        [DescriptionAttribute("账户配置信息")]
        public string AcctCfg { get; set; }
    }
}
