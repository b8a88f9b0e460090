namespace QuateRo.Domain.Model.Entities
{
    /// <summary>
    /// 订单支付记录，带收款账户
    /// </summary>
    public class CpnHafYearOrder : OthpayRecord
    {
        /// <summary>
        /// 账户
        /// </summary>
        public string Act { get; set; }
    }
}
