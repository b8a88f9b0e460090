using System;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2;
using System.ComponentModel;
using DynamoDB;
using Common.Enums;

namespace DynamoDB
{
    /// <summary>
    /// 活动规则配置类
    /// </summary>
    [Serializable]
    [DynamoDBTable("ActChannelCfgRul")]
    public class ActChannelCfgRul
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ActChannelCfgRul()
        {
            // Every rule shares the partition key "xl", so rules differ only by their range key
            // ID.
            this.IdKey = "xl";
        }
        /// <summary>
        /// 分区键
        /// </summary>
        [DynamoDBHashKey]
        [DynamoDBDataAt("S")]
        public string IdKey { get; set; }

        /// <summary>
        /// 主键编号
        /// </summary>
        [DynamoDBRangeKey]
        [DynamoDBDataAt("S")]
        [Description("主键编号")]
        public string ID { get; set; }
        /// <summary>
        /// 活动主键号
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("活动主键号")]
        public string ActID { get; set; }
        /// <summary>
        /// 规则值
        /// </summary>  
        [DynamoDBDataAt("S")]
        [Description("规则值")]
        public string Rule { get; set; }
        /// <summary>
        /// 账户配置信息
        /// </summary>  
        [DynamoDBDataAt("S")]
        [Description("配置信息")]
        public string ActCfg { get; set; }
        /// <summary>
        /// 支持支付方式名称[CH005-ALIPAY CH006-WEIXIN 1000-微信刷脸 CH009-支付宝刷脸]
        /// </summary>  
        [DynamoDBDataAt("S")]
        [Description("规则名称")]
        public string RulName { get; set; }

        /// <summary>
        /// 业务时间
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("业务时间")]
        public DateTime Dt { get; set; }
        /// <summary>
        /// 账户[全部-0 服务费扣款通道-1 打款到账户-2]
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("账户")]
        public string Act { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>  
        [DynamoDBDataAt("BOOL")]
        [Description("是否启用")]
        public bool IsEnable { get; set; }

        /// <summary>
        /// 支持支付方式[0-扫描支付/小程序支付 1-H5支付 2-付款码支付(微信刷卡、支付宝刷卡、支付宝刷脸、微信刷脸)]
        /// </summary>
        [DynamoDBDataAt("N")]
        [Description("支付方式")]
        public Enum_AuthType PayTyp { get; set; }

        /// <summary>
        /// 支持支付方式[0-宝付 1-海科 2-易联讯 3-收钱吧 4-京东 5-钱海]
        /// </summary>
        [DynamoDBDataAt("N")]
        [Description("支付通道")]
        public Enum_ChannelType PayChannel { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("备注")]
        public string Rmrk { get; set; }
        /// <summary>
        /// 逻辑删除
        /// </summary>
        [DynamoDBDataAt("BOOL")]
        [DisplayName("逻辑删除")]
        public bool IsDeleted { get; set; } = false;
        /// <summary>
        /// Zero means no cap. LimitCyl sets the period the cap applies over, and 0 in LimitCyl also
        /// means no limit.
        /// </summary>
        [DynamoDBDataAt("N")]
        [DisplayName("上限金额")]
        public int LimitMny { get; set; } = 0;
        /// <summary>
        ///上限金额周期(0-无限制 1-按小时 2-按天 3-按周 4-按月)
        /// </summary>
        [DynamoDBDataAt("N")]
        [DisplayName("上限金额周期")]
        public int LimitCyl { get; set; } = 0;
    }


}
