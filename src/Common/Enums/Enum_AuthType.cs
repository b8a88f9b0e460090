namespace Common.Enums
{
    /// <summary>
    /// 支持支付方式[0-扫描支付/小程序支付 1-H5支付 2-付款码支付(微信刷卡、支付宝刷卡、支付宝刷脸、微信刷脸)]
    /// </summary>
    public enum Enum_AuthType
    {
        扫描支付 = 0,
        H5支付 = 1,
        付款码支付 = 2
    }
}
