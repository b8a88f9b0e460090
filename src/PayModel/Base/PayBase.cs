/*
 * Holds the payment and refund request fields and declares the operations a concrete payment
 * channel must implement. Each of the four argument-taking constructors first resolves the
 * cpnId/area pair, falling back to CustomParameterHelper's configured values when either is empty.
 * Each then rewrites certain auth_type codes, and only then copies its arguments into properties.
 * Because the fallback runs before the rewrite, a configured ErpCpnId can decide the "81" rewrite.
 * The parameterless constructor runs neither step and leaves every property at its default.
 */
using PayModel.Common;

namespace PayModel.Base
{
    /// <summary>
    /// 支付相关参数基类
    /// </summary>
    public abstract class PayBase
    {
        #region 参数
        /// <summary>
        /// 支付子业务号
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// 第三方业务号
        /// pay - collectno
        /// </summary>
        public string Pay_nd { get; set; }

        /// <summary>
        /// 商品描述
        /// </summary>
        public string Subject { get; set; }

        /// <summary>
        /// 支付金额（分）
        /// </summary>
        public int Money { get; set; }

        /// <summary>
        /// 可否优惠消费(分)  暂时用不到 传0 
        /// </summary>
        public int DiscountableMoney { get; set; }

        /// <summary>
        /// 支付方式  pay_way - wxpay：微信支付   alipay：支付宝支付       0-微信 1-支付宝
        /// </summary>
        public string Auth_type { get; set; }

        /// <summary>
        /// 支付授权码
        /// </summary>
        public string Auth_code { get; set; }

        /// <summary>
        /// 消费商户号
        /// </summary>
        public string Rec_organ { get; set; }

        /// <summary>
        /// 消费商户终端号
        /// </summary>
        public string Rec_device { get; set; }

        /// <summary>
        /// 消费操作员
        /// </summary>
        public string Rec_man { get; set; }

        /// <summary>
        /// 结算操作员
        /// </summary>
        public string Operationer { get; set; }

        /// <summary>
        /// 商品列表
        /// </summary>
        public string Goods_info { get; set; }
        /// <summary>
        /// 支付结果类型
        /// </summary>
        public string ResultTyp { get; set; }

        /// <summary>
        /// 退款原因说明
        /// </summary>
        public string Reason { get; set; }
        #region 退款

        /// <summary>
        /// 退款子业务号
        /// </summary>
        public string Refund_id { get; set; }

        /// <summary>
        /// 退款金额
        /// </summary>
        public int Refund_fee { get; set; }

        #endregion

        #region 账单流水

        /// <summary>
        /// 账单流水
        /// </summary>
        public string Cancel_Id { get; set; }

        #endregion

        /// <summary>
        /// cpn_id 业务订购方 00 0000（小数点前面）
        /// 可为空 默认取配置
        /// </summary>
        public string CpnId { get; set; }

        /// <summary>
        /// cpn_id 业务订购方 0 000（小数点后面）
        /// 可为空 默认取配置
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// 退款 冲正 撤销 打印 码识别(条码，二维码) 
        /// Rfkey 出票机构ID  默认 -1
        /// </summary>
        public string Rfkey { get; set; }

        /// <summary>
        /// 验证码数量
        /// </summary>
        public string vercertificate_count { get; set; }


        /// <summary>
        /// No constructor assigns paykey; it only gets a value through its setter.
        /// </summary>
        public string paykey { get; set; }
        #endregion


        #region 构造函数

        /// <summary>
        /// Fills the payment-side fields: amount, discountable amount, auth code, goods and
        /// vercertificate_count. Pay_nd, Refund_id and Rfkey stay null. Here "81" is tested before
        /// "00058" in one if/else chain, but the codes differ, so the result matches the other
        /// constructors.
        /// </summary>
        public PayBase(string auth_type, string order_id, string subject, int money, int discountableMoney, string auth_code, string rec_organ, string rec_device, string rec_man, string goods_info, string cpnId, string area,
          string vercertificate_count)
        {
            // An empty value on either side replaces both. For example, cpnId "000833" with area
            // "" ends up with ErpCpnId and the configured Area, and the given cpnId is discarded.
            if (string.IsNullOrEmpty(cpnId) || string.IsNullOrEmpty(area))
            {
                cpnId = CustomParameterHelper.ErpCpnId;
                area = CustomParameterHelper.Area;
            }

            // None of the rewritten codes is matched by a later check, so at most one rewrite
            // applies to any input.
            if (auth_type == "84")
            {
                auth_type = "0100020007";
            }
            // cpnId here is the resolved value, so the rewrite also fires when no cpnId was passed
            // and the configured ErpCpnId is "000833".
            if (auth_type == "81" && cpnId == "000833")
            {
                auth_type = "0100001000";
            }
            else if (auth_type == "00058") auth_type = "0100058018";

            OrderId = order_id;
            Subject = subject;
            Money = money;
            DiscountableMoney = discountableMoney;
            Auth_code = auth_code;
            Rec_organ = rec_organ;
            Rec_device = rec_device;
            Rec_man = rec_man;
            Goods_info = goods_info;
            CpnId = cpnId;
            Area = area;
            Auth_type = auth_type;
            this.vercertificate_count = vercertificate_count;
        }

        /// <summary>
        /// Sets only identifying fields: order, Pay_nd, auth type, merchant, device, cpnId and
        /// area. Amounts stay 0 and the other strings stay null.
        /// </summary>
        public PayBase(string order_id, string pay_nd, string auth_type, string rec_organ, string rec_device, string cpnId, string area)
        {
            if (string.IsNullOrEmpty(cpnId) || string.IsNullOrEmpty(area))
            {
                cpnId = CustomParameterHelper.ErpCpnId;
                area = CustomParameterHelper.Area;
            }

            if (auth_type == "84")
            {
                auth_type = "0100020007";
            }
            else if (auth_type == "00058") auth_type = "0100058018";

            if (auth_type == "81" && cpnId == "000833")
            {
                auth_type = "0100001000";
            }

            OrderId = order_id;
            Rec_organ = rec_organ;
            Pay_nd = pay_nd;
            Auth_type = auth_type;
            CpnId = cpnId;
            Area = area;
            Rec_device = rec_device;
        }


        /// <summary>
        /// Fills the refund fields. Money and Refund_fee are stored separately, and rfkey is kept
        /// as given unless the fallback below overrides it.
        /// </summary>
        public PayBase(string refund_id, string order_id, string pay_nd, int money, int refund_fee, string auth_type,
            string rec_organ, string rec_device, string rec_man, string reason, string rfkey, string cpnId, string area,string goods_info)
        {
            if (string.IsNullOrEmpty(cpnId) || string.IsNullOrEmpty(area))
            {
                cpnId = CustomParameterHelper.ErpCpnId;
                area = CustomParameterHelper.Area;
                // Rfkey is forced to "-1" only on fallback. When both cpnId and area are supplied,
                // the caller's rfkey is stored unchanged, even if it is null.
                rfkey = "-1";
            }

            if (auth_type == "84")
            {
                auth_type = "0100020007";
            }
            else if (auth_type == "00058") auth_type = "0100058018";

            if (auth_type == "81" && cpnId == "000833")
            {
                auth_type = "0100001000";
            }

            Refund_id = refund_id;
            OrderId = order_id;
            Pay_nd = pay_nd;
            Money = money;
            Refund_fee = refund_fee;
            Rec_organ = rec_organ;
            Rec_device = rec_device;
            Rec_man = rec_man;
            Auth_type = auth_type;
            Reason = reason;
            CpnId = cpnId;
            Area = area;
            Rfkey = rfkey;
            Goods_info = goods_info;
        }

        /// <summary>
        /// Fills the cancel fields, including Cancel_Id and Money. It uses the same fallback as the
        /// refund constructor, so Rfkey becomes "-1" whenever cpnId or area is empty.
        /// </summary>
        public PayBase(string auth_type, string order_id, string rec_organ, string rec_device, string rec_man, string pay_nd, string cancel_Id, int money, string rfkey,
                string cpnId, string area)
        {
            if (string.IsNullOrEmpty(cpnId) || string.IsNullOrEmpty(area))
            {
                cpnId = CustomParameterHelper.ErpCpnId;
                area = CustomParameterHelper.Area;
                rfkey = "-1";
            }

            if (auth_type == "84")
            {
                auth_type = "0100020007";
            }
            else if (auth_type == "00058") auth_type = "0100058018";

            if (auth_type == "81" && cpnId == "000833")
            {
                auth_type = "0100001000";
            }

            OrderId = order_id;
            Rec_organ = rec_organ;
            Rec_device = rec_device;
            Rec_man = rec_man;
            Auth_type = auth_type;
            Pay_nd = pay_nd;
            Cancel_Id = cancel_Id;
            Money = money;
            CpnId = cpnId;
            Area = area;
            Rfkey = rfkey;
        }

        /// <summary>
        /// Neither the config fallback nor auth_type remapping runs here, so callers that set
        /// properties directly must supply final cpnId, area and auth_type values.
        /// </summary>
        public PayBase()
        {
        }
        #endregion


        /// <summary>
        /// These four operations take no arguments, so the request data gathered by the
        /// constructors reaches them only through the instance's properties. Each returns a string
        /// whose format is set by the implementing class.
        /// </summary>
        public abstract string Pay();
        public abstract string Inquire();
        public abstract string Refund();
        public abstract string Cancel();
        /// <summary>
        /// Unlike the parameterless operations, this one takes its inputs as arguments. Its
        /// auth_type defaults to "84", the raw code the constructors would rewrite, and no rewrite
        /// happens in this declaration.
        /// </summary>
        public abstract string BalanceQuery(string order_id, string rec_organ, string CardId, string OldPwd, string cpnId, string area, string auth_type = "84");
        public abstract string GetPrepare(string auth_code, string auth_type, string rec_organ, string cpnId, string area, int money, string phone, string remrk);


        /// <summary>
        /// 支付宝刷脸查询
        /// </summary>
        public abstract string FaceInfo(string order_id, string subject, int money, int discountableMoney,
          string auth_type, string auth_code,
          string rec_organ, string rec_device, string rec_man,
          string goods_info, string cpnId, string area);
    }
}
