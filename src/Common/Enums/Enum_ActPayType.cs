namespace Common.Enums
{
    /// <summary>
    /// 活动类型[0-无活动 1-优惠 2-抹零返现 3-折扣 4-返现]
    /// </summary>
    public enum Enum_ActPayType
    {
        无活动 = 0,
        优惠 = 1,
        抹零返现 = 2,
        折扣 = 3,
        返现 = 4
    }
}
