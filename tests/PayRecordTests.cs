/*
 * The tests cover PayRecord's reporting paths: Record indexes the record into "payrecord" with
 * GodsInfo Base64-encoded, and TaskRecordToMysql saves a row that QueryRecord.QueryOrderMyswl
 * returns. A third test checks that a failing auth service is logged rather than thrown. NewRecord
 * gives each call a fresh ERPCpnId and PayID, so lookups find only that test's row. Msg holds
 * characters reserved in URLs, to show they survive the save unchanged.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Common;
using NORVADEX.Pay.EvroLin.PayRecord;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests
{
    // Runs against the stand-ins in stubs/ that run.sh starts at the addresses in app.config.
    public class PayRecordTests
    {
        static PayRecord NewRecord() => new PayRecord
        {
            CpnID = "C1", ERPCpnId = "E" + Guid.NewGuid().ToString("N"), Area = "02", PayID = Guid.NewGuid().ToString(),
            Price = 1000, Disc = 100, Amt = 900, PID = "2088001", PayChannel = "CH005", GodsInfo = "[{\"goods_id\":\"g1\"}]", Msg = "a&b=c+d%20",
        };

        [Fact]
        public void RecordIndexesTheRecordIntoPayrecord()
        {
            var record = NewRecord();
            // The goods text is copied before Record, so the expected encoding is built from the
            // value as it was set.
            string goods = record.GodsInfo;
            record.Record();

            // A plain _search returns only the first page of hits, and the record's document is
            // then picked out by PayID.
            string es = new WebClient { Encoding = Encoding.UTF8 }.DownloadString(System.Configuration.ConfigurationManager.AppSettings["EsUrl"] + "/payrecord/_search");
            var docs = JObject.Parse(es)["hits"]["hits"].Select(h => h["_source"]).Where(d => (string)d["PayID"] == record.PayID).ToList();
            Assert.Single(docs);
            Assert.Equal(Convert.ToBase64String(Encoding.Default.GetBytes(goods)), (string)docs[0]["GodsInfo"]);
        }

        [Fact]
        public void SavedRecordComesBackByCompanyAreaAndPayID()
        {
            var record = NewRecord();
            record.TaskRecordToMysql();

            var order = new QueryRecord().QueryOrderMyswl(record.ERPCpnId, record.Area, record.PayID);
            // Price, Disc and Amt come back as 1000, 100 and 900, and both dates must equal those
            // on the record object.
            Assert.Equal((record.PayID, 1000, 100, 900, record.Dt, record.ReqDt), (order.PayID, order.Price, order.Disc, order.Amt, order.Dt, order.ReqDt));
            // The saved PID is read back as Act.
            Assert.Equal(("2088001", "a&b=c+d%20"), (order.Act, order.Msg));
            Assert.Null(new QueryRecord().QueryOrderMyswl(record.ERPCpnId, record.Area, Guid.NewGuid().ToString()));
        }

        [Fact]
        public void UnreachableAuthServiceIsLoggedNotThrown()
        {
            var record = NewRecord();
            string authUrl = PayRecordHelp.AuthUrl;
            // AuthUrl is static, so the finally block restores it and the change does not affect
            // other tests.
            PayRecordHelp.AuthUrl = "http://127.0.0.1:9";
            try
            {
                record.TaskRecordToMysql();
            }
            finally
            {
                PayRecordHelp.AuthUrl = authUrl;
            }
            // Exactly one line in today's log must carry the failure text and this PayID.
            Assert.Single(File.ReadAllText(Path.Combine(LoggerHelper.LogPath, DateTime.Now.ToString("yyyyMMdd") + ".log")).Split('\n'), l => l.Contains("小程序订单日志记录失败") && l.Contains(record.PayID));
        }
    }
}
