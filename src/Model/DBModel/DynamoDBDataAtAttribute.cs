/*
 * Internal marker attribute that takes no arguments and holds no data.
 */
using System;

namespace Model.DBModel
{
    /// <summary>
    /// 表属性采用数据类型
    /// </summary>
    internal class DynamoDBDataAtAttribute : Attribute
    {
        public DynamoDBDataAtAttribute()
        {
        }
    }
}
