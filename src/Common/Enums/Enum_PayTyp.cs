namespace Common.Enums
{
    /// <summary>
    /// 业务类型[0-payment消费(支付) 1-query查询 2-rvok撤销 3-refund退款]
    /// </summary>
    public enum Enum_PayTyp
    {
        消费 = 0,
        查询 = 1,
        撤销 = 2,
        退款 = 3
    }
}
