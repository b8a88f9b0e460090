/*
 * Attribute that tags a property with a DynamoDB type code like S, N or BOOL.
 */
using System;

namespace DynamoDB
{
    /// <summary>
    /// 表属性采用数据类型
    /// </summary>
    public class DynamoDBDataAt : Attribute
    {
        private string _name { get; set; }

        public DynamoDBDataAt(string name)
        {
            _name = name;
        }
    }
}
