/*
 * PayBase is tested through a minimal subclass whose four constructors feed fixed values into four
 * base constructor overloads. The tests cover the fallback of company and area to configured
 * values, the mapping of auth type codes, and how Rfkey is set in the refund and cancel overloads.
 * The abstract members just return an input, so only constructor logic runs. The remaining tests
 * check JSON binding of LamadaResponse, the integer forms of PayGoodsInfo and the default version
 * of PayMachineRcd.
 */
using NORVADEX.Pay.EvroLin.PayRecord;
using Newtonsoft.Json;
using PayModel;
using PayModel.Base;
using Xunit;

namespace Tests
{
    public class PayModelTests
    {
        // PayBase is abstract: the pay channels that derive from it are the library's callers.
        class Channel : PayBase
        {
            public Channel(string auth_type, string cpnId, string area)
                : base(auth_type, "O1", "subject", 100, 0, "code", "organ", "device", "man", "goods", cpnId, area, "1") { }
            /// <summary>
            /// The string query argument only selects this overload.
            /// </summary>
            public Channel(string auth_type, string cpnId, string area, string query)
                : base("O1", "nd", auth_type, "organ", "device", cpnId, area) { }
            public Channel(string auth_type, string rfkey, string cpnId, string area, int refund_fee)
                : base("R1", "O1", "nd", 100, refund_fee, auth_type, "organ", "device", "man", "reason", rfkey, cpnId, area, "goods") { }
            public Channel(string auth_type, string rfkey, string cpnId, string area, string cancel_Id, int money)
                : base(auth_type, "O1", "organ", "device", "man", "nd", cancel_Id, money, rfkey, cpnId, area) { }
            public override string Pay() => OrderId;
            public override string Inquire() => OrderId;
            public override string Refund() => OrderId;
            public override string Cancel() => OrderId;
            public override string BalanceQuery(string order_id, string rec_organ, string CardId, string OldPwd, string cpnId, string area, string auth_type = "84") => order_id;
            public override string GetPrepare(string auth_code, string auth_type, string rec_organ, string cpnId, string area, int money, string phone, string remrk) => auth_code;
            public override string FaceInfo(string order_id, string subject, int money, int discountableMoney, string auth_type, string auth_code,
                string rec_organ, string rec_device, string rec_man, string goods_info, string cpnId, string area) => order_id;
        }

        [Fact]
        public void EmptyCpnIdOrAreaFallsBackToBothConfiguredValues()
        {
            // An empty area alone triggers the fallback, which replaces the given company too,
            // giving "000833" and "01".
            var pay = new Channel("00", "123456", "");
            Assert.Equal(("000833", "01"), (pay.CpnId, pay.Area));
            var query = new Channel("00", null, "02", "query");
            Assert.Equal(("000833", "01"), (query.CpnId, query.Area));
            // When both company and area are given, they are kept.
            var given = new Channel("00", "123456", "02");
            Assert.Equal(("123456", "02"), (given.CpnId, given.Area));
        }

        [Fact]
        public void AuthTypeCodesAreMapped()
        {
            // Code "84" is mapped by the first overload, "00058" by the query overload and "81" by
            // the refund overload for company 000833.
            Assert.Equal("0100020007", new Channel("84", "123456", "02").Auth_type);
            Assert.Equal("0100058018", new Channel("00058", "123456", "02", "query").Auth_type);
            Assert.Equal("0100001000", new Channel("81", "x", "000833", "02", 1).Auth_type);
            // "81" is mapped only for company 000833, here taken from config by the fallback.
            Assert.Equal("0100001000", new Channel("81", "-", "", "C1", 1).Auth_type);
            // With another company, "81" is left unchanged.
            Assert.Equal("81", new Channel("81", "123456", "02").Auth_type);
        }

        [Fact]
        public void RefundAndCancelSetRfkeyOnlyOnFallback()
        {
            // A refund with an empty company takes the fallback and Rfkey becomes "-1", replacing
            // "9"; with both values given, "9" is kept.
            Assert.Equal("-1", new Channel("00", "9", "", "02", 50).Rfkey);
            Assert.Equal("9", new Channel("00", "9", "123456", "02", 50).Rfkey);
            // A cancel with a null area also falls back and sets Rfkey to "-1".
            Assert.Equal("-1", new Channel("00", "9", "123456", null, "C1", 100).Rfkey);
            Assert.Equal("9", new Channel("00", "9", "123456", "02", "C1", 100).Rfkey);
        }

        [Fact]
        public void LamadaResponseBindsItsPayRecords()
        {
            var res = JsonConvert.DeserializeObject<LamadaResponse>(
                "{\"statusCode\":200,\"data\":[{\"PayID\":\"P1\",\"Price\":120,\"Stt\":2},{\"PayID\":\"P2\",\"Price\":80}]}");
            Assert.Equal(200, res.statusCode);
            Assert.Equal(new[] { "P1", "P2" }, res.data.ConvertAll(r => r.PayID));
            Assert.Equal(120, res.data[0].Price);
            Assert.Equal(Common.Enums.Enum_PayStatuss.已支付, res.data[0].Stt);
            // The second record has no Stt, so it keeps the enum's zero value.
            Assert.Equal(Common.Enums.Enum_PayStatuss.临时待支付, res.data[1].Stt);
        }

        [Fact]
        public void GoodsPriceAndQuantityAsIntegers()
        {
            var goods = new PayGoodsInfo { price = 12.34m, quantity = 2.6m };
            // A price of 12.34 is expected as 1234, the price in hundredths.
            Assert.Equal(1234, goods.price_int);
            // A quantity of 2.6 is expected as 3, so the fraction is not simply cut off.
            Assert.Equal(3, goods.quantity_int);
        }

        [Fact]
        public void MachineRecordVersionComesFromLoclVersion()
        {
            Assert.Equal("7.0.3", new PayMachineRcd().Version);
        }
    }
}
