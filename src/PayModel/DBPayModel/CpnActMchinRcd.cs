using System;
using System.ComponentModel;
using Common.Enums;

namespace PayModel.DBPayModel
{
    /// <summary>
    /// 账户绑定的服务器关系
    /// </summary>
    [Serializable]
    public class CpnActMchinRcd
    {

        /// <summary>
        /// 主键-账户-服务器对应关系
        /// </summary>
        [DescriptionAttribute("主键编号")]
        public string ID { get; set; }
        /// <summary>
        /// 企业主键编号
        /// </summary>
        [DescriptionAttribute("企业编号")]
        public string CpnID { get; set; }

        /// <summary>
        /// 机构编号
        /// </summary>
        [DescriptionAttribute("机构编号")]
        public string OrgID { get; set; }

        /// <summary>
        /// 服务器主键编号
        /// </summary>
        [DescriptionAttribute("前置机主键号")]
        public string PyMchinID { get; set; }

        /// <summary>
        /// 服务器端口
        /// </summary>
        [DescriptionAttribute("前置机端口号")]
        public string Port { get; set; }
        /// <summary>
        /// 服务器MAC地址
        /// </summary>
        [DescriptionAttribute("前置机MAC地址")]
        public string MacAddr { get; set; }
        
        /// <summary>
        /// 业务时间
        /// </summary>
        [DescriptionAttribute("业务时间")]
        public DateTime Dt { get; set; }
        /// <summary>
        /// 操作人
        /// </summary>
        [DescriptionAttribute("操作人")]
        public string Operation { get; set; }
        /// <summary>
        /// 是否绑定前置机 1绑定 0没有绑定
        /// </summary>
        [DescriptionAttribute("是否启用")]
        public bool? IsEnable { get; set; }
        /// <summary>
        /// 支付方式 微信支付或者支付宝支付
        /// </summary>
        [DescriptionAttribute("支付方式")]
        public string PayTyp { get; set; }

        /// <summary>
        /// 支付通道
        /// </summary>
        [DescriptionAttribute("支付通道")]
        public Enum_ChannelType PayChannel { get; set; }
        /// <summary>
        /// 前置机别名
        /// </summary>
        [DescriptionAttribute("前置机别名")]
        public string AlisNme { get; set; }
        /// <summary>
        /// 账户别名
        /// </summary>
        [DescriptionAttribute("账户别名")]
        public string ActNme { get; set; }

        /// <summary>
        /// 账户配置信息
        /// </summary>
        [DescriptionAttribute("配置信息")]
        public string ActCfg { get; set; }

        /// <summary>
        /// 账户
        /// </summary>
        [DescriptionAttribute("账户")]
        public string Act { get; set; }

    }
}
