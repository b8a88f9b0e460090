/*
 * Declares PayLogBase as an empty class with no members.
 */
using Amazon.DynamoDBv2.DocumentModel;
using Newtonsoft.Json;

namespace PayModel.Base
{
    public class PayLogBase
    {
    }
}
