using Common;

namespace PayModel
{
    /// <summary>
    /// 聚合活动账户关系实体
    /// </summary>
    public class ActBank
    {
        /// <summary>
        /// 理财账户
        /// </summary>
        public string Act { set; get; }
        /// <summary>
        /// 闲置聚合账户
        /// </summary>
        public string BankCrd { set; get; }

    }
}
