/*
 * Two activity configurations are stored through DynamoDBBase and read back by a CpnID filter. A
 * pay record is then built, reported with Record and TaskRecordToMysql, and looked up by ERP
 * company, area and PayID. The lookup must follow TaskRecordToMysql, because it reads what that
 * call saved.
 */
using System;
using System.Collections.Generic;
using Amazon.DynamoDBv2.Model;
using Common.Enums;
using DynamoDB;
using DynamoDBHelper;
using NORVADEX.Pay.EvroLin.PayRecord;

namespace Example
{
    /// <summary>
    /// A pay gateway's use of the libraries: its activity configuration kept in DynamoDB, and one pay
    /// record reported to the search store and the record service, then read back.
    /// </summary>
    class Program
    {
        static void Main()
        {
            // A new DynamoDBBase is created for each call; the tests show separate instances
            // reading the same tables.
            new DynamoDBBase().InsertMany(new List<ActChannelCfg>
            {
                new ActChannelCfg { ID = "A1", CpnID = "000833", ActName = "满减", ActTyp = Enum_ActPayType.优惠, IsEnable = true, Dt = DateTime.Now },
                new ActChannelCfg { ID = "A2", CpnID = "000900", ActName = "九折", ActTyp = Enum_ActPayType.折扣, IsEnable = true, Dt = DateTime.Now },
            });
            // The ":c" key must match the placeholder in the filter expression, and the value is
            // bound as a string attribute.
            var where = new Dictionary<string, AttributeValue> { { ":c", new AttributeValue { S = "000833" } } };
            foreach (var cfg in new DynamoDBBase().GetMany<ActChannelCfg>("CpnID = :c", where))
                Console.WriteLine($"ActChannelCfg {cfg.ID} of {cfg.CpnID}: {cfg.ActName} {cfg.ActTyp} enabled={cfg.IsEnable} {cfg.Dt}");

            // PayID is "P" plus 14 digits of the current time to the second, so two runs in the
            // same second share a PayID.
            var record = new PayRecord
            {
                CpnID = "000833", ERPCpnId = "000833", Area = "01", PayID = "P" + DateTime.Now.ToString("yyyyMMddHHmmss"),
                Price = 1250, Amt = 1250, PID = "2088001", GodsInfo = "[{\"goods_id\":\"g1\",\"quantity\":1,\"price\":12.5}]",
            };
            record.Record();
            record.TaskRecordToMysql();
            // The lookup uses ERPCpnId, not CpnID, together with Area and PayID.
            var order = record.QueryOrderMyswl(record.ERPCpnId, record.Area, record.PayID);
            // QueryOrderMyswl returns null when no saved row matches.
            Console.WriteLine(order == null ? "QueryOrderMyswl found nothing"
                : $"QueryOrderMyswl: PayID {order.PayID}, price {order.Price}, paid {order.Amt}, at {order.Dt}, account {order.Act}");
        }
    }
}
