/*
 * The tests call DynamoDBBase against a live DynamoDB endpoint and check writes, filtered reads,
 * counts, deletes, table removal, the property-to-type map and failure handling. Every test draws
 * its keys and filter values from fresh GUIDs. This way rows left in the shared tables by earlier
 * runs or other tests never match.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Amazon;
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2.Model;
using Common;
using Common.Enums;
using DynamoDB;
using DynamoDBHelper;
using Xunit;

namespace Tests
{
    // Runs against the DynamoDB that AWS_ENDPOINT_URL_DYNAMODB points at (moto, started by run.sh).
    public class DynamoDBTests
    {
        /// <summary>
        /// A fixed UTC instant; reads are compared after ToUniversalTime, so the checks hold
        /// whatever Kind the stored value comes back with.
        /// </summary>
        static readonly DateTime Day = new DateTime(2026, 12, 14, 8, 30, 0, DateTimeKind.Utc);

        /// <summary>
        /// Builds a map with one string placeholder; callers that need more placeholders add
        /// entries to it.
        /// </summary>
        static Dictionary<string, AttributeValue> Value(string name, string value) =>
            new Dictionary<string, AttributeValue> { { name, new AttributeValue { S = value } } };

        static string NewId() => Guid.NewGuid().ToString();

        [Fact]
        public void InsertManyThenGetManyWithAFilter()
        {
            string cpn = NewId();
            // The third row has another company and must not match. The second leaves IsEnable and
            // ActStdt unset, to check that false and null survive the round trip.
            var rows = new List<ActChannelCfg>
            {
                new ActChannelCfg { ID = NewId(), CpnID = cpn, ActName = "a", ActTyp = Enum_ActPayType.折扣, IsEnable = true, Dt = Day, ActStdt = Day },
                new ActChannelCfg { ID = NewId(), CpnID = cpn, ActName = "b", ActTyp = Enum_ActPayType.返现, Dt = Day.AddDays(1) },
                new ActChannelCfg { ID = NewId(), CpnID = NewId(), ActName = "c", Dt = Day },
            };
            Assert.True(new DynamoDBBase().InsertMany(rows));

            var db = new DynamoDBBase();
            // Results are sorted by ActName because the random IDs give no fixed order for "a" and
            // "b".
            var found = db.GetMany<ActChannelCfg>("CpnID = :c", Value(":c", cpn)).OrderBy(r => r.ActName).ToList();
            Assert.Equal(new[] { "a", "b" }, found.Select(r => r.ActName));
            Assert.Equal(new[] { rows[0].ID, rows[1].ID }, found.Select(r => r.ID));
            Assert.Equal((Enum_ActPayType.折扣, true, Day, Day), (found[0].ActTyp, found[0].IsEnable, found[0].Dt.ToUniversalTime(), found[0].ActStdt.Value.ToUniversalTime()));
            // An unset nullable date must come back as null, not as a default date.
            Assert.Equal((Enum_ActPayType.返现, false, Day.AddDays(1), (DateTime?)null), (found[1].ActTyp, found[1].IsEnable, found[1].Dt.ToUniversalTime(), found[1].ActStdt));

            // The same instance then reads another type from that type's own table.
            var rcd = new CpnActMchinRcd { ID = NewId(), CpnID = cpn, Dt = Day };
            db.InsertOne(rcd);
            Assert.Equal(new[] { rcd.ID }, db.GetMany<CpnActMchinRcd>("CpnID = :c", Value(":c", cpn)).Select(r => r.ID));
        }

        [Fact]
        public void InsertOneThenGet()
        {
            // The row mixes two enums, a decimal with a fraction (12.5), a string and a bool, so
            // each attribute type is stored and read back.
            var row = new CpnActMchinRcd { ID = NewId(), CpnID = NewId(), PayTyp = Enum_AuthType.付款码支付, PayChannel = Enum_ChannelType.收钱吧, Price = 12.5m, RecDevice = "D7", IsUpGoods = true, Dt = Day };
            var db = new DynamoDBBase();
            db.InsertOne(row);

            var found = db.Get<CpnActMchinRcd>("CpnID = :c", Value(":c", row.CpnID));
            Assert.Equal((row.ID, Enum_AuthType.付款码支付, Enum_ChannelType.收钱吧, 12.5m, "D7", true),
                (found.ID, found.PayTyp, found.PayChannel, found.Price, found.RecDevice, found.IsUpGoods));
            // Get returns null when no row matches the filter.
            Assert.Null(db.Get<CpnActMchinRcd>("CpnID = :c", Value(":c", NewId())));

            // A match behind more than one scan page (1 MB) of other rows is still found: the scan
            // runs in ID order, so the "z" ID comes after the three large rows.
            Assert.True(db.InsertMany(Enumerable.Range(0, 3).Select(i => new CpnActMchinRcd { ID = NewId(), CpnID = NewId(), RecDevice = new string('x', 380000), Dt = Day }).ToList()));
            var last = new CpnActMchinRcd { ID = "z" + NewId(), CpnID = NewId(), Dt = Day };
            db.InsertOne(last);
            // The row is found only if Get keeps reading past the first page.
            Assert.Equal(last.ID, db.Get<CpnActMchinRcd>("CpnID = :c", Value(":c", last.CpnID)).ID);
        }

        [Fact]
        public void GetCountCountsTheMatchingRows()
        {
            string org = NewId();
            // Rows 0 and 1 share org and row 2 gets a fresh one, so the expected count is 2.
            var rows = Enumerable.Range(0, 3).Select(i => new CpnPyMchinRct { ID = NewId(), OrgID = i < 2 ? org : NewId(), Dt = Day }).ToList();
            Assert.True(new DynamoDBBase().InsertMany(rows));
            Assert.Equal(2, new DynamoDBBase().GetCount<CpnPyMchinRct>("OrgID = :o", Value(":o", org)));
        }

        /// <summary>
        /// Shared body for both delete methods. Rows 0 and 1 match ActID and Act "1"; row 2 has Act
        /// "2" and must remain.
        /// </summary>
        static void DeletesOnlyTheMatchingRows(Func<DynamoDBBase, string, Dictionary<string, AttributeValue>, bool> delete)
        {
            string act = NewId();
            var rows = new List<ActChannelCfgRul>
            {
                new ActChannelCfgRul { ID = NewId(), ActID = act, Act = "1", PayChannel = Enum_ChannelType.海科, Dt = Day },
                new ActChannelCfgRul { ID = NewId(), ActID = act, Act = "1", Dt = Day },
                new ActChannelCfgRul { ID = NewId(), ActID = act, Act = "2", Dt = Day },
            };
            Assert.True(new DynamoDBBase().InsertMany(rows));
            var filter = Value(":a", act);
            // Both placeholders live in the same map, and the expression names both of them.
            filter.Add(":k", new AttributeValue { S = "1" });
            Assert.True(delete(new DynamoDBBase(), "ActID = :a and Act = :k", filter));

            // The read filters on ActID only, so any row that should have been deleted would still
            // appear.
            var left = new DynamoDBBase().GetMany<ActChannelCfgRul>("ActID = :a", Value(":a", act));
            Assert.Equal(new[] { rows[2].ID }, left.Select(r => r.ID));
        }

        [Fact]
        public void DeleteManyDeletesOnlyTheMatchingRows() => DeletesOnlyTheMatchingRows((db, keys, where) => db.DeleteMany<ActChannelCfgRul>(keys, where));

        [Fact]
        public void DeleteManyPageDeletesOnlyTheMatchingRows() => DeletesOnlyTheMatchingRows((db, keys, where) => db.DeleteManyPage<ActChannelCfgRul>(keys, where));

        [Fact]
        public void DeleteTableRemovesTheTable()
        {
            // The "N" format gives 32 hex digits without hyphens, which makes a unique, valid
            // table name.
            string table = "Drop" + Guid.NewGuid().ToString("N");
            var client = new AmazonDynamoDBClient("local", "local", RegionEndpoint.USEast1);
            // The table is created directly with a single string hash key, so DeleteTable is
            // tested without any model type.
            client.CreateTable(new CreateTableRequest
            {
                TableName = table,
                AttributeDefinitions = new List<AttributeDefinition> { new AttributeDefinition("IdKey", ScalarAttributeType.S) },
                KeySchema = new List<KeySchemaElement> { new KeySchemaElement("IdKey", KeyType.HASH) },
                BillingMode = BillingMode.PAY_PER_REQUEST,
            });
            new DynamoDBBase().DeleteTable(table);
            Assert.DoesNotContain(table, client.ListTables(new ListTablesRequest()).TableNames);
        }

        [Fact]
        public void GetattributeValuesMapsEveryPropertyToItsType()
        {
            // The map goes from property name to DynamoDB type code: strings map to S, bool to
            // BOOL, and enums and decimal to N.
            var props = DynamoDBBase.GetattributeValues(typeof(CpnActMchinRcd));
            // There must be one entry per public property.
            Assert.Equal(typeof(CpnActMchinRcd).GetProperties().Length, props.Count);
            Assert.Equal(("S", "BOOL", "N", "N", "N", "S"), (props["ID"], props["IsEnable"], props["PayTyp"], props["PayChannel"], props["Price"], props["RecDevice"]));
        }

        [DynamoDBTable("NoSuchTable")]
        public class Missing
        {
            [DynamoDBHashKey]
            public string IdKey { get; set; }
        }

        [Fact]
        public void InsertManyIntoAMissingTableReturnsFalseAndLogs()
        {
            // InsertMany reports the failed write by returning false rather than throwing. The
            // failure goes to LoggerHelper's file for today, which the next lines read.
            Assert.False(new DynamoDBBase().InsertMany(new List<Missing> { new Missing { IdKey = NewId() } }));
            string log = File.ReadAllText(Path.Combine(LoggerHelper.LogPath, DateTime.Now.ToString("yyyyMMdd") + ".log"));
            Assert.Contains("NoSuchTable", log);
        }
    }
}
