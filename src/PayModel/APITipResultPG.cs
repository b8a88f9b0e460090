using QuateRo.Domain.Model.Entities;

namespace PayModel
{
    /// <summary>
    /// Success starts as true, so a reply built without setting it reports success whatever code
    /// says.
    /// </summary>
    public class APITipResultPG
    {
        public APITipResultPG()
        {
            Success = true;
        }

        /// <summary>
        /// 密钥换取结果
        /// </summary>
        public int code { get; set; }
        /// <summary>
        /// 结果信息
        /// </summary>
        public string Message { set; get; }
        /// <summary>
        /// 数据
        /// </summary>
        public CpnHafYearOrder data { get; set; }
        /// <summary>
        /// 数据正确性
        /// </summary>
        public bool Success { set; get; }
    }
}
