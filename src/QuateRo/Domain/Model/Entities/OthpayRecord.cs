using System;
using System.ComponentModel;

namespace QuateRo.Domain.Model.Entities
{
    /// <summary>
    /// Flat copy of the pay record for export. Stt and Typ are plain ints here, and the DisplayName
    /// attributes give the column headers.
    /// </summary>
    [Serializable]
    public class OthpayRecord
    {

        /// <summary>
        /// ERP企业编号
        /// </summary>
        [DisplayName("企业代码")]
        public string CpnID { get; set; } = string.Empty;

        /// <summary>
        /// ERPCpnId
        /// </summary>
        [DisplayName("ERPCpnId")]
        public virtual string ERPCpnId { get; set; } = string.Empty;

        /// <summary>
        /// 门店号
        /// </summary>
        [DisplayName("门店号")]
        public string OrgID { get; set; } = string.Empty;

        /// <summary>
        /// 操作人
        /// </summary>
        [DisplayName("收银员")]
        public string RecMan { get; set; } = string.Empty;

        /// <summary>
        ///操作机器
        /// </summary>
        [DisplayName("收银机")]
        public string RecDevice { get; set; } = string.Empty;

        /// <summary>
        /// 支付类型
        /// </summary>
        [DisplayName("支付方式")]
        public string PayTyp { get; set; } = string.Empty;

        /// <summary>
        /// 收款账户
        /// </summary>

        [DisplayName("收款帐号")]
        public string PID { get; set; } = string.Empty;

        /// <summary>
        ///买方账户
        /// </summary>        
        [DisplayName("买方帐号")]
        public string UID { get; set; } = string.Empty;

        /// <summary>
        ///备注
        /// </summary>
        [DisplayName("交易备注")]
        public string Msg { get; set; } = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        public OthpayRecord()
        {
            // The ID is a bare GUID, without the timestamp suffix that PayRecordHelp adds.
            this.ID = System.Guid.NewGuid().ToString();
        }
        /// <summary>
        /// 分区键
        /// </summary>
        public virtual string Idkey { get; set; }
        /// <summary>
        /// 主键
        /// </summary>
        public virtual string ID { get; set; }
        /// <summary>
        /// 业务时间[小时值组合]
        /// </summary>
        [DisplayName("交易时间所属小时")]
        public int? H { get; set; }

        /// <summary>
        /// 第三方商户订单号
        /// </summary>
        [DisplayName("商户订单号")]
        public string PayID { get; set; }
        /// <summary>
        /// 第三方交易单号[转换是-(,,)]
        /// </summary>
        [DisplayName("第三方单据号")]
        public string TransID { get; set; }

        /// <summary>
        /// 支付渠道
        /// </summary>
        [DisplayName("支付通道")]
        public string PayChannel { get; set; }
        /// <summary>
        /// 订单状态[1-待支付 2-已支付 3-已撤销 4-已退款]
        /// </summary>
        [DisplayName("交易状态(0-待支付 1-已支付 2-已退款 3-已撤销 ")]
        public int Stt { get; set; }

        /// <summary>
        /// 业务类型[Enum_PayTyp:: payment消费(支付) 1-query查询 2-rvok撤销 3-refund退款]
        /// </summary>
        [DisplayName("交易类型[0-支付 1-查询 2-撤销 3-退款]")]
        public int Typ { get; set; }

        /// <summary>
        /// 支付渠道类型
        /// </summary>
        [DisplayName("通道代码")]
        public string Auth_type { get; set; }

        /// <summary>
        /// 订单金额
        /// </summary>
        [DisplayName("交易金额")]
        public int Price { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        [DisplayName("折扣金额")]
        public int Disc { get; set; }
        /// <summary>
        /// 实付金额
        /// </summary>
        [DisplayName("减免金额（单元：分）")]
        public int DerAmt { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        [DisplayName("实付金额")]
        public int Amt { get; set; }
        /// <summary>
        /// 商户承担
        /// </summary>
        [DisplayName("商户承担金额（单元：分）")]
        public int CpnAmt { get; set; }
        /// <summary>
        /// 账户平台方承担
        /// </summary>
        [DisplayName("第三方承担金额（单元：分）")]
        public int OthAmt { get; set; }
        /// <summary>
        /// 平台方承担
        /// </summary>
        [DisplayName("支付平台承担金额（单元：分）")]
        public int WuAmt { get; set; }
        /// <summary>
        /// 退款交易单号
        /// </summary>
        [DisplayName("退款单号")]
        public string RfundID { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        [DisplayName("退款金额")]
        public int RfundAmt { get; set; }
        /// <summary>
        /// 撤销交易单号
        /// </summary>
        [DisplayName("撤销单号")]
        public string RvokID { get; set; }
        /// <summary>
        /// 撤销金额
        /// </summary>
        [DisplayName("撤销金额(全额撤销)")]
        public int CancelMoney { get; set; }
        /// <summary>
        /// 请求时间
        /// </summary>
        [DisplayName("请求时间")]
        public DateTime ReqDt { get; set; }
        /// <summary>
        /// 业务日期  
        /// </summary>
        [DisplayName("业务日期")]
        public DateTime Dt { get; set; }
        /// <summary>
        /// 响应完成时间
        /// </summary>
        [DisplayName("响应完成时间")]
        public virtual DateTime ResDt { get; set; }

        /// <summary>
        /// 消耗时间
        /// </summary>
        [DisplayName("响应时长")]
        public int ResTimes { get; set; }       

        /// <summary>
        /// 是否支持拉客奖[0-1]
        /// </summary>
        [DisplayName("参与平台活动")]
        public virtual int IsLkdrw { get; set; }
        /// <summary>
        /// 拉客奖批次
        /// </summary>
        [DisplayName("活动编号")]
        public virtual int BllNo { get; set; }
        /// <summary>
        /// 拉客奖奖品池
        /// </summary>
        [DisplayName("奖品池序号")]
        public virtual int Rdx { get; set; }
        /// <summary>
        /// 支付耗时备注
        /// </summary>
        [DisplayName("支付耗时备注")]
        public string PayDt { get; set; }
        /// <summary>
        /// 账户配置信息
        /// </summary>
        public virtual string ActCfg { get; set; }
        /// <summary>
        /// 区域代码
        /// </summary>
        public virtual string Area { get; set; }
        /// <summary>
        /// 单品信息
        /// </summary>
        [DisplayName("单品信息")]
        public string GodsInfo { get; set; }
        /// <summary>
        /// 授权码
        /// </summary>
        public virtual string AuthCode { get; set; }
        /// <summary>
        /// 通讯端口
        /// </summary>
        public virtual string LocalPort { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public virtual string IP { get; set; }
        /// <summary>
        /// mac地址
        /// </summary>
        public virtual string Mac { get; set; }
        /// <summary>
        /// 是否有商品信息[0-1]
        /// </summary>
        public virtual bool IsUpGoods { get; set; }
        /// <summary>
        /// 操作账户
        /// </summary>
        public virtual string ActGoods { get; set; }
        /// <summary>
        /// 付款类型
        /// </summary>
        [DisplayName("付款类型(0-刷卡,1-刷脸)")]
        public int AuthTyp { get; set; }
        /// <summary>
        /// 支付20%手续费
        /// </summary>
        public virtual int ServiceCharge { get; set; }
    }

}
