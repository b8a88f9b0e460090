using System;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2;
using System.ComponentModel;
using DynamoDB;

namespace DynamoDB
{
    /// <summary>
    ///  活动配置类
    /// </summary>
    [Serializable]
    [DynamoDBTable("ActChannelCfg")]
    public class ActChannelCfg
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public ActChannelCfg()
        {
            // Every item shares the partition key "xl", so all items sit in one partition and ID
            // alone separates them.
            this.IdKey = "xl";
        }
        /// <summary>
        /// 分区键
        /// </summary>
        [DynamoDBHashKey]
        [DynamoDBDataAt("S")]
        public string IdKey { get; set; }
        /// <summary>
        /// 主键编号(订单号YYYYMMDDhhmmssfff 门店编号6位 档口编号3位 出纳人员编码3位 流水号6 标识号6)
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
        /// 活动开始时间
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("活动开始时间")]
        public DateTime? ActStdt { get; set; }
        /// <summary>
        /// 活动结束时间
        /// </summary>
        [Description("活动结束时间")]
        [DynamoDBDataAt("S")]
        public DateTime? ActEdt { get; set; }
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
        /// 活动名称
        /// </summary>  
        [DynamoDBDataAt("S")]
        [Description("活动名称")]
        public string ActName { get; set; }

        /// <summary>
        /// 活动类型[0-无活动 1-优惠 2-抹零返现 3-折扣 4-返现]
        /// </summary>   
        [Description("活动类型")]
        [DynamoDBDataAt("N")]
        public Common.Enums.Enum_ActPayType ActTyp { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>  
        [DynamoDBDataAt("BOOL")]
        [Description("是否启用")]
        public bool IsEnable { get; set; }
        /// <summary>
        /// 逻辑删除
        /// </summary>
        [DynamoDBDataAt("BOOL")]
        [DisplayName("逻辑删除")]
        public bool IsDeleted { get; set; } = false;
    }
}
