namespace Common.Enums
{
    /// <summary>
    /// 订单状态[0-临时待支付 1-待支付 2-已支付 3-已撤销 4-已退款]
    /// </summary>
    public enum Enum_PayStatuss
    {
        临时待支付 = 0,
        待支付 = 1,
        已支付 = 2,
        已撤销 = 3,
        已退款 = 4
    }
}
