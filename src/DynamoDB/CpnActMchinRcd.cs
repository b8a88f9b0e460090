using System;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2;
using System.ComponentModel;
using DynamoDB;
using Common.Enums;

namespace DynamoDB
{
    /// <summary>
    /// 安卓账户平台方承担<安卓设备绑定>
    /// </summary>
    [Serializable]
    [DynamoDBTable("CpnActMchinRcd")]
    public class CpnActMchinRcd
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CpnActMchinRcd()
        {
            // Every device binding shares the partition key "xl", so lookups by CpnID, OrgID or
            // MacAddr cannot use the key.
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
        /// 客户组织编号
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("企业编号")]
        public string CpnID { get; set; }
        /// <summary>
        /// 门店号
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("机构编号")]
        public string OrgID { get; set; }
        /// <summary>
        /// 前置机主键号
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("前置机主键号")]
        public string PyMchinID { get; set; }
        /// <summary>
        /// 区域代码
        /// </summary>     
        [DynamoDBDataAt("S")]
        [Description("区域代码")]
        public string Port { get; set; }
        /// <summary>
        /// 物理地址
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("前置机MAC地址")]
        public string MacAddr { get; set; }
        /// <summary>
        /// 业务时间
        /// </summary>
        [Description("业务时间")]
        [DynamoDBDataAt("S")]
        public DateTime Dt { get; set; }
        /// <summary>
        /// 操作用户
        /// </summary>
        [Description("操作人")]
        [DynamoDBDataAt("S")]
        public string Operation { get; set; }
        /// <summary>
        /// 前置机别名
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("前置机别名")]
        public string AlisNme { get; set; }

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
        /// 支付通道类型( 0 - 到平台 1-到代理商 2 -到账户 3 - 到商户 )
        /// </summary>
        [DynamoDBDataAt("N")]
        [Description("支付通道")]
        public Enum_ChannelType PayChannel { get; set; }

        /// <summary>
        /// 账户别名 ( 以备后续展示)例如:平台主账户 /商户结算 /
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("账户别名")]
        public string ActNme { get; set; }

        /// <summary>
        /// 账户配置信息
        /// </summary>  
        [DynamoDBDataAt("S")]
        [Description("配置信息")]
        public string ActCfg { get; set; }

        /// <summary>
        /// 账户[平台主账户/商户账户]
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("账户")]
        public string Act { get; set; }
        /// <summary>
        /// 逻辑删除
        /// </summary>
        [DynamoDBDataAt("BOOL")]
        [DisplayName("逻辑删除")]
        public bool IsDeleted { get; set; } = false;
        /// <summary>
        /// 是否上传商品信息(true:上传 false:不上传) 有单品或者折扣信息的需要上传
        /// </summary>
        [DynamoDBDataAt("BOOL")]
        public bool IsUpGoods { get; set; } = false;
        /// <summary>
        /// 操作账户 若是来宝和交销通道 通道自己的机构自己的账户 R --若是海科通道则固定使用"CD" C -- 若是recdevice 里面 R-100 RB007 则操作账户固定使用 100
        /// </summary>
        [DynamoDBDataAt("S")]
        public string ActGoods { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        [DynamoDBDataAt("N")]
        public decimal Price { get; set; }
        /// <summary>
        /// 机器编号
        /// </summary>
        [DynamoDBDataAt("S")]
        public string RecDevice { get; set; }
    }
}
