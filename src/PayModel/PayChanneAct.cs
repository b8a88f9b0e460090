using Common.Enums;
namespace PayModel
{
    /// <summary>
    /// 支付通道和账户
    /// </summary>
    public class PayChanneAct
    {
        public DBPayModel.CpnActMchinRcd cpnMchinAcctRlt { set; get; }
        /// <summary>
        /// This defaults to 1, so a missing value in incoming JSON reads as 1, not 0.
        /// </summary>
        public int IsLkdrw { set; get; } = 1;

        /// <summary>
        /// 是否需要更新商品
        /// </summary>
        public bool IsUpGoods { set; get; }
        /// <summary>
        /// 需要更新的商品
        /// </summary>
        public string ActGoods { get; set; }
    }
}
