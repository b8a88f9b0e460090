using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace PayModel.DBPayModel
{
    /// <summary>
    /// 前置机活动配置表
    ///  表示前置机的活动主表
    /// </summary>
    [Serializable]
    public class ActChannelCfg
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
        /// 前置机主键号
        /// </summary>
        [DescriptionAttribute("前置机主键号")]
        public string PyMchinID { get; set; }
        /// <summary>
        /// 活动开始时间
        /// </summary>
        [DescriptionAttribute("活动开始时间")]
        public DateTime? ActStdt { get; set; }
        /// <summary>
        /// 活动结束时间
        /// </summary>
        [DescriptionAttribute("活动结束时间")]
        public DateTime? ActEdt { get; set; }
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
        /// 活动名称
        /// </summary>
        [DescriptionAttribute("活动名称")]
        public string ActName { get; set; }
        /// <summary>
        /// 活动类型
        /// </summary>
        [DescriptionAttribute("活动类型")]
        public int ActTyp { get; set; }
        /// <summary>
        /// 是否启用
        /// </summary>
        [DescriptionAttribute("是否启用")]
        public bool? IsEnable { get; set; }

    }
}
