using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;
using Common.Enums;

namespace PayModel.DBPayModel
{
    /// <summary>
    /// 活动规则配置表
    ///  表示前置机的活动设置 相关配置数据
    /// </summary>
    [Serializable]
    public class ActChannelCfgRul
    {
        /// <summary>
        /// 主键编号
        /// </summary>
        [DescriptionAttribute("主键编号")]
        public string ID { get; set; }
        /// <summary>
        /// 活动主键号
        /// </summary>
        [DescriptionAttribute("活动主键号")]
        public string ActID { get; set; }
        /// <summary>
        /// 规则值
        /// </summary>
        [DescriptionAttribute("规则值")]
        public string Rule { get; set; }
        /// <summary>
        /// 配置信息
        /// </summary>
        [DescriptionAttribute("配置信息")]
        public string ActCfg { get; set; }
        /// <summary>
        /// 规则名称
        /// </summary>
        [DescriptionAttribute("规则名称")]
        public string RulName { get; set; }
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
        /// 账户
        /// </summary>
        [DescriptionAttribute("账户")]
        public string Act { get; set; }
    }
}
