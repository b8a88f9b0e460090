namespace Common.Enums
{
    /// <summary>
    /// 支付通道[0-宝付 1-海科 2-易联讯 3-收钱吧 4-京东 5-钱海]
    /// </summary>
    public enum Enum_ChannelType
    {
        宝付 = 0,
        海科 = 1,
        易联讯 = 2,
        收钱吧 = 3,
        京东 = 4,
        钱海 = 5
    }
}
