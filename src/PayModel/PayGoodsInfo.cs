/*
 * Holds one goods line with decimal quantity and price, plus integer views derived from them.
 */
using Common;
using System;
using Common.Enums;
using Newtonsoft.Json;

namespace PayModel
{
    public class PayGoodsInfo
    {
        /// <summary>
        /// 商品ID
        /// </summary>
        public string goods_id { get; set; }
        /// <summary>
        /// 商品名称
        /// </summary>
        public string goods_name { get; set; }
        /// <summary>
        /// 商品数量
        /// </summary>
        public decimal quantity { get; set; }

        public int quantity_int 
        { get
            {
                // Convert.ToInt32 rounds half to even, e.g. quantity 2.5 gives 2 and 3.5 gives 4.
                return Convert.ToInt32((quantity * 10000)/10000);
            } 
        }
        /// <summary>
        /// 支付金额
        /// </summary>
        public decimal price { get; set; }

        public int price_int
        {
            get
            {
                // Price in hundredths, e.g. 12.34 gives 1234 and 12.345 gives 1234 (half to even);
                // beyond the int range it throws.
                return Convert.ToInt32(price*100);
            }
        }

    }
}
