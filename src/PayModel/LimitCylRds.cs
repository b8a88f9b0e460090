using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace PayModel
{
    /// <summary>
    /// 聚合限制循环规则
    /// </summary>
    public class LimitCylRds
    {
        /// <summary>
        ///获账号和支付方式拼接
        /// </summary>
        public string Key
        {
            // The key joins the account and the pay type. Both sides must build it the same way to
            // find the same counter.
            get; set;
        }

        /// <summary>
        /// 循环递减保存
        /// </summary>
        public int LimitCyl
        {
            // This is a counter that is decreased on each cycle.
            get; set;
        }
    }

}
