/*
 * Maps one item of the DynamoDB table CpnPyMchinRct: a receiving-account setting tied to a
 * company, an organisation and a front machine, which is identified by port, MAC address and
 * alias. The constructor fixes the IdKey hash key. The DynamoDBDataAt attributes record each
 * property's DynamoDB type code: S for text and dates, BOOL for flags. IsDeleted marks a logical
 * delete and defaults to false.
 */
using System;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2;
using System.ComponentModel;
using DynamoDB;

namespace DynamoDB
{
    /// <summary>
    /// 支付渠道通道收款账户配置
    /// </summary>  
    [Serializable]
    [DynamoDBTable("CpnPyMchinRct")]
    public class CpnPyMchinRct
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public CpnPyMchinRct()
        {
            // Every new instance starts with the same fixed hash key value. Items built through
            // this constructor therefore share one partition unless IdKey is changed afterwards.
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
        /// 前置机端口
        /// </summary>
        [DynamoDBDataAt("S")]
        [Description("前置机端口号")]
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
        /// 是否启用应急账户
        /// </summary>  
        [Description("是否启用应急账户")]
        [DynamoDBDataAt("BOOL")]
        public bool IsEmrgncy { get; set; }
        /// <summary>
        /// 逻辑删除
        /// </summary>
        [DynamoDBDataAt("BOOL")]
        [DisplayName("逻辑删除")]
        public bool IsDeleted { get; set; } = false;
        /// <summary>
        /// ERP退款加密key
        /// </summary>
        [DynamoDBDataAt("S")]
        [DisplayName("ERP退款加密key")]
        public string Deskey { get; set; }
    }
}
