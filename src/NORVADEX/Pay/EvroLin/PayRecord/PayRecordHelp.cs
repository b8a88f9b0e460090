/*
 * Builds a record of one payment operation and sends it to one of two sinks. The base constructor
 * stamps the request and business times and derives the hour bucket and a unique ID; the
 * PayRecord, QueryRecord, RefundRecord and CancelRecord subclasses only adjust those defaults.
 * Record Base64-encodes GodsInfo and hands the record, serialized to JSON, to
 * Common.LoggerHelper.writeToEs. TaskRecordToMysql instead gets a client-credentials token from
 * AuthUrl and posts the JSON to RecordUrl through PostCRM. QueryOrderMyswl uses the same token
 * step to read a stored order back. These three methods log their failures instead of throwing
 * them to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;
using Amazon;
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.Model;
using QuateRo.Domain.Model.Entities;

namespace NORVADEX.Pay.EvroLin.PayRecord
{
    /// <summary>
    /// Holds the fields of one payment record. The caller fills them in and then sends the record
    /// with Record or TaskRecordToMysql; each of those serializes all public properties.
    /// </summary>
    public class PayRecordHelp
    {
        /// <summary>
        /// Reads the clock twice, so ReqDt and Dt can differ by a few ticks. H is taken from Dt, so
        /// it is the hour of the business time, 0 to 23.
        /// </summary>
        public PayRecordHelp()
        {
            this.ReqDt = DateTime.Now;
            this.Dt = DateTime.Now;
            this.H = Dt.Hour;
            // ID is the 36-character GUID text followed by 14 local-time digits in yyyyMMddHHmmss
            // form, 50 characters in all. The GUID part keeps IDs apart even within the same
            // second.
            ID = Guid.NewGuid().ToString() + DateTime.Now.ToString("yyyyMMddHHmmss");
        }
        /// <summary>
        /// 分区键
        /// </summary>
        public string Idkey { get; set; }
        /// <summary>
        /// 主键
        /// </summary>
        public string ID { get; set; }
        /// <summary>
        /// 业务时间[小时值组合]
        /// </summary>
        public int? H { get; set; }
        /// <summary>
        /// 企业编号
        /// </summary>
        public string CpnID { get; set; } = string.Empty;

        /// <summary>
        /// 门店号
        /// </summary>
        public string OrgID { get; set; } = string.Empty;

        /// <summary>
        /// 第三方商户订单号
        /// </summary>
        public string PayID { get; set; }
        /// <summary>
        /// 第三方交易单号[转换是-(,,)]
        /// </summary>
        public string TransID { get; set; }

        /// <summary>
        /// 支付渠道
        /// </summary>
        public string PayChannel { get; set; }
        /// <summary>
        /// 订单状态[1-待支付 2-已支付 3-已撤销 4-已退款]
        /// </summary>
        public Common.Enums.Enum_PayStatuss Stt { get; set; }

        /// <summary>
        /// 业务类型[Enum_PayTyp:: payment消费(支付) 1-query查询 2-rvok撤销 3-refund退款]
        /// </summary>
        public Common.Enums.Enum_PayTyp Typ { get; set; }

        /// <summary>
        /// 支付渠道类型
        /// </summary>
        public string Auth_type { get; set; }

        /// <summary>
        /// 订单金额
        /// </summary>
        public int Price { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        public int Disc { get; set; }
        /// <summary>
        /// 实付金额
        /// </summary>
        public int DerAmt { get; set; }

        /// <summary>
        /// 支付金额
        /// </summary>
        public int Amt { get; set; }
        /// <summary>
        /// 商户承担
        /// </summary>
        public int CpnAmt { get; set; }
        /// <summary>
        /// 账户平台方承担
        /// </summary>
        public int OthAmt { get; set; }
        /// <summary>
        /// 平台方承担
        /// </summary>
        public int WuAmt { get; set; }
        /// <summary>
        /// 退款交易单号
        /// </summary>
        public string RfundID { get; set; }
        /// <summary>
        /// 退款金额
        /// </summary>
        public int RfundAmt { get; set; }
        /// <summary>
        /// 撤销交易单号
        /// </summary>
        public string RvokID { get; set; }
        /// <summary>
        /// 撤销金额
        /// </summary>
        public int CancelMoney { get; set; }
        /// <summary>
        /// 请求时间
        /// </summary>
        public DateTime ReqDt { get; set; }
        /// <summary>
        /// 业务日期  
        /// </summary>
        public DateTime Dt { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime ResDt { get; set; }
        /// <summary>
        /// 消耗时间
        /// </summary>
        public int ResTimes { get; set; }
        /// <summary>
        /// 支付方式[1-alpay 2-wechat 3-eclink 4-shouqbao 5-jdpay]
        /// </summary>
        public string Payment { get; set; }
        /// <summary>
        /// 是否支持拉客奖[0-1]
        /// </summary>
        public int IsLkdrw { get; set; }
        /// <summary>
        /// 拉客奖批次
        /// </summary>
        public int BllNo { get; set; }
        /// <summary>
        /// 拉客奖奖品池
        /// </summary>
        public int Rdx { get; set; }
        /// <summary>
        /// 支付耗时备注
        /// </summary>
        public string PayDt { get; set; }
        /// <summary>
        /// 区域代码
        /// </summary>
        public string Area { get; set; }
        /// <summary>
        /// 机器编号
        /// </summary>
        public string RecDevice { get; set; } = string.Empty;
        /// <summary>
        /// 操作人编码
        /// </summary>
        public string RecMan { get; set; } = string.Empty;
        /// <summary>
        /// 支付方式(用做反扫返回的支付方式)
        /// </summary>
        public string PayTyp { get; set; } = string.Empty;
        /// <summary>
        /// 授权码
        /// </summary>
        public string AuthCode { get; set; }
        /// <summary>
        /// 账户配置信息
        /// </summary>
        public string ActCfg { get; set; }
        /// <summary>
        /// 通道类型(支用做小程序支付端的授权类型/ (0-扫描支付/小程序支付 1-H5支付 2-付款码支付/支付宝刷脸支付/微信公众号支付)
        /// </summary>
        public int AuthTyp { get; set; }
        //支付账户
        /// <summary>
        /// 收款账户PID
        /// </summary>
        public string PID { get; set; } = string.Empty;
        /// <summary>
        /// 买方账户UID
        /// </summary>
        public string UID { get; set; } = string.Empty;

        /// <summary>
        /// 通讯端口
        /// </summary>
        public string LocalPort { get; set; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// mac地址
        /// </summary>
        public string Mac { get; set; }
        /// <summary>
        /// 是否有商品信息[0-1]
        /// </summary>
        public bool IsUpGoods { get; set; }
        /// <summary>
        /// 单品信息
        /// </summary>
        public string ActGoods { get; set; }

        /// <summary>
        /// 备注信息
        /// </summary>
        public string Msg { get; set; } = string.Empty;
        /// <summary>
        /// 支付时拉起支付信息
        /// </summary>
        public string Payinfo { get; set; }

        /// <summary>
        /// 单品信息
        /// </summary>
        public string GodsInfo { get; set; }
        /// <summary>
        /// 签入编号
        /// </summary>
        public string MK { get; set; }
        /// <summary>
        /// 请求收钱吧消息
        /// </summary>
        public string ReqMessage { get; set; }
        /// <summary>
        /// 返回收钱吧消息
        /// </summary>
        public string RepMessage { get; set; }
        /// <summary>
        /// ERP企业编号
        /// </summary>
        public string ERPCpnId { get; set; } = string.Empty;
        /// <summary>
        /// 记录持久化保存
        /// </summary>
        public void Record()
        {
            // Runs synchronously on the caller's thread. TaskRecord catches exceptions from both
            // the encoding and the writeToEs call, so they do not reach the caller.
            TaskRecord();
        }
        #region private
        /// <summary>
        /// 日志地址 //D:\\业务日志\\PayRecord\\
        /// </summary>
        public static string LogPath = AppDomain.CurrentDomain.BaseDirectory + "\\PayRecord\\";

        /// <summary>
        /// 认证服务地址
        /// </summary>
        public static string AuthUrl = System.Configuration.ConfigurationManager.AppSettings["AuthUrl"] ?? "https://auth.payservice.example";

        /// <summary>
        /// 记录服务地址
        /// </summary>
        public static string RecordUrl = System.Configuration.ConfigurationManager.AppSettings["RecordUrl"] ?? "https://records.payservice.example";

        /// <summary>
        /// 记录到ElasticSearch
        /// </summary>
        private void TaskRecord()
        {
            try
            {
                // A failed encode is ignored and GodsInfo keeps its old value, so the record is
                // still written. One case is a null GodsInfo, where GetBytes throws
                // ArgumentNullException.
                try
                {
                    // Replaces GodsInfo on this instance itself, so a second Record call encodes
                    // the already-encoded text again.
                    this.GodsInfo = EncryptBase64(this.GodsInfo);
                }
                catch (Exception)
                {

                }
                // The identifying fields are passed separately, together with the whole object as
                // JSON under the fixed tag payrecord. That JSON already carries the Base64 form of
                // GodsInfo.
                Common.LoggerHelper.writeToEs(CpnID, ERPCpnId, Area, PayID, PayChannel, Newtonsoft.Json.JsonConvert.SerializeObject(this), "payrecord");
            }
            catch (Exception exx)
            {
                // The log line includes the full JSON of the record, so its content still reaches
                // the text log when the write fails.
                Common.LoggerHelper.Log("订单日志记录失败," + exx.Message+exx.InnerException?.Message + "," + Newtonsoft.Json.JsonConvert.SerializeObject(this));

            }
        }

        /// <summary>
        /// Sends this record to the record service in two HTTP steps: a client-credentials token
        /// request, then a form post of the JSON through PostCRM with the token as a Bearer header.
        /// The result and any failure are both written to the log, and nothing is returned.
        /// </summary>
        public void TaskRecordToMysql()
        {
            try
            {
                //post最门店小程序请求数据库地址

                Dictionary<string, string> dic = new Dictionary<string, string>();
                // Form fields of the OAuth2 client-credentials grant, posted to AuthUrl with
                // /connect/token appended.
                dic.Add("grant_type","client_credentials");
                dic.Add("client_id", "YOUR_CLIENT_ID");
                dic.Add("client_secret", "YOUR_CLIENT_SECRET");
                string res = "";
                //1.获取token
                try
                {
                    // This request sets no Timeout, so HttpWebRequest's default of 100 seconds
                    // applies, not the 30 seconds PostCRM uses.
                    HttpWebRequest tokenReq = (HttpWebRequest)WebRequest.Create(AuthUrl + "/connect/token");
                    tokenReq.Method = "POST";
                    tokenReq.ContentType = "application/x-www-form-urlencoded";
                    StringBuilder builder = new StringBuilder();
                    int i = 0;
                    foreach (var item in dic)
                    {
                        // Puts & before every pair but the first, so three entries give
                        // k1=v1&k2=v2&k3=v3. Values here are not URL-encoded, unlike in PostCRM.
                        if (i > 0)
                            builder.Append("&");
                        builder.AppendFormat("{0}={1}", item.Key, item.Value);
                        i++;
                    }
                    byte[] data = Encoding.UTF8.GetBytes(builder.ToString());
                    tokenReq.ContentLength = data.Length;
                    using (Stream reqStream = tokenReq.GetRequestStream())
                    {
                        reqStream.Write(data, 0, data.Length);
                        reqStream.Close();
                    }
                    // A transport error or a non-success status makes GetResponse throw
                    // WebException. That lands in the catch below and leaves res empty.
                    using (StreamReader reader = new StreamReader(tokenReq.GetResponse().GetResponseStream(), Encoding.UTF8))
                    {
                        res = reader.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    // A token failure is logged with its cause. res stays empty, DeserializeObject
                    // then returns null, and response.access_token throws into the outer catch.
                    Common.LoggerHelper.Log("token获取失败," + ex.Message + ex.InnerException?.Message);
                }
                //2.解析token
                TokenCRMPayRespone response = Newtonsoft.Json.JsonConvert.DeserializeObject<TokenCRMPayRespone>(res);

                Dictionary<string, string> dicdata = new Dictionary<string, string>();
                // GodsInfo is blanked on this instance before serializing. Goods details are
                // therefore not sent to the record service and stay cleared afterwards.
                GodsInfo = "";
                // The whole record travels as one JSON string in the Data form field, which
                // PostCRM URL-encodes.
                dicdata.Add("Data", Newtonsoft.Json.JsonConvert.SerializeObject(this));
                res = PostCRM($"{RecordUrl}/PayAPI/PayrRecord/SavePayrRecord", dicdata, response.access_token);
                Common.LoggerHelper.Log("小程序订单日志记录返回," + res);
            }
            catch (Exception exx)
            {
                Common.LoggerHelper.Log("小程序订单日志记录失败," + exx.Message + exx.InnerException?.Message +","+ Newtonsoft.Json.JsonConvert.SerializeObject(this));

            }
        }


        /// <summary>
        /// 查询订单支付日志
        /// </summary>
        /// <param name="ErpCpnID"></param>
        /// <param name="Area"></param>
        /// <param name="PayID"></param>
        /// <returns></returns>
        public CpnHafYearOrder QueryOrderMyswl(string ErpCpnID, string Area, string PayID)
        {
            // Fetches one stored order by ERP company ID, area and merchant order number, using
            // the same token step as TaskRecordToMysql. A failed token fetch leaves res empty,
            // response becomes null, and reading access_token throws into the outer catch, which
            // returns null.
            try
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic.Add("grant_type", "client_credentials");
                dic.Add("client_id", "YOUR_CLIENT_ID");
                dic.Add("client_secret", "YOUR_CLIENT_SECRET");
                string res = "";
                //1.获取token
                try
                {
                    HttpWebRequest tokenReq = (HttpWebRequest)WebRequest.Create(AuthUrl + "/connect/token");
                    tokenReq.Method = "POST";
                    tokenReq.ContentType = "application/x-www-form-urlencoded";
                    StringBuilder builder = new StringBuilder();
                    int i = 0;
                    foreach (var item in dic)
                    {
                        if (i > 0)
                            builder.Append("&");
                        builder.AppendFormat("{0}={1}", item.Key, item.Value);
                        i++;
                    }
                    byte[] data = Encoding.UTF8.GetBytes(builder.ToString());
                    tokenReq.ContentLength = data.Length;
                    using (Stream reqStream = tokenReq.GetRequestStream())
                    {
                        reqStream.Write(data, 0, data.Length);
                        reqStream.Close();
                    }
                    using (StreamReader reader = new StreamReader(tokenReq.GetResponse().GetResponseStream(), Encoding.UTF8))
                    {
                        res = reader.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    Common.LoggerHelper.Log("token获取失败," + ex.Message + ex.InnerException?.Message);
                }
                //2.解析token
                TokenCRMPayRespone response = Newtonsoft.Json.JsonConvert.DeserializeObject<TokenCRMPayRespone>(res);

                //3.查询小程序数据库       

                Dictionary<string, string> dicdata = new Dictionary<string, string>();
                // The query keys come from the three parameters, not from this instance's own
                // CpnID, Area or PayID.
                dicdata.Add("ErpCpnID", ErpCpnID);
                dicdata.Add("Area", Area);
                dicdata.Add("PayID", PayID);
                res = PostCRM($"{RecordUrl}/PayAPI/PayrRecord/GetPayrRecord", dicdata, response.access_token);
                Common.LoggerHelper.Log("小程序订单查询记录返回," + res);

                // If the body deserializes to null, as an empty body does, the method returns
                // null. Otherwise it returns Data after the copy below.
                CRMPayRespone payres = Newtonsoft.Json.JsonConvert.DeserializeObject<CRMPayRespone>(res);
                if (payres != null)
                {
                    // Act on the returned order is overwritten with its PID before it is handed
                    // back.
                    payres.Data.Act = payres.Data.PID;
                    return payres.Data;
                }
                else
                {
                    return null;
                }
              


            }
            catch (Exception exx)
            {
                // The logged JSON is this instance's record state, not the query parameters.
                Common.LoggerHelper.Log("小程序订单查询记录异常," + exx.Message + exx.InnerException?.Message + "," + Newtonsoft.Json.JsonConvert.SerializeObject(this));
                return null;

            }
        }
        /// <summary>
        /// Posts URL-encoded form data with a Bearer token and returns the response body as text.
        /// It has no catch of its own: a timeout or non-success status (WebException) and any
        /// stream error go to the caller.
        /// </summary>
        public static string PostCRM(string url, Dictionary<string, string> dic,string token)
        {
            string result = "";
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = "POST";

            req.ContentType = "application/x-www-form-urlencoded";
            req.Headers["Authorization"] = "Bearer " + token;
            // 30 seconds, given in milliseconds. Running past it throws WebException.
            req.Timeout = 30 * 1000;//响应时间
            #region 添加Post 参数
            StringBuilder builder = new StringBuilder();
            int i = 0;
            foreach (var item in dic)
            {
                if (i > 0)
                    builder.Append("&");
                // Keys are sent as they are and values are URL-encoded, so the value a b&c is sent
                // as a+b%26c. Pairs are joined with & in dictionary order.
                builder.AppendFormat("{0}={1}", item.Key, WebUtility.UrlEncode(item.Value));
                i++;
            }
            // ContentLength must be the UTF-8 byte count, not the character count, because these
            // bytes are what is written.
            byte[] data = Encoding.UTF8.GetBytes(builder.ToString());

            req.ContentLength = data.Length;
            using (Stream reqStream = req.GetRequestStream())
            {
                reqStream.Write(data, 0, data.Length);
                reqStream.Close();
            }
            #endregion
            HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
            Stream stream = resp.GetResponseStream();
            //获取响应内容
            using (StreamReader reader = new StreamReader(stream, Encoding.UTF8))
            {
                result = reader.ReadToEnd();
            }
            return result;

        }


        /// <summary>
        /// Only encodes: turns the string into bytes with the process's default encoding and
        /// Base64s them, so ab becomes YWI=. How non-ASCII text comes out depends on that encoding.
        /// </summary>
        private static string EncryptBase64(string encryptStr)
        {

            return Convert.ToBase64String(Encoding.Default.GetBytes(encryptStr));

        }

        private static string _bucketName = "paylognoaccount/";
        private static readonly object Locker = new object();
        public  static object _lock = new object();
        #endregion
    }

    /// <summary>
    /// Response of the token endpoint, with property names following its snake_case JSON keys.
    /// TaskRecordToMysql and QueryOrderMyswl read access_token from it.
    /// </summary>
    public class TokenCRMPayRespone
    {
        public string access_token { get; set; }
        public string expires_in { get; set; }
        public string token_type { get; set; }
        public string data { get; set; }

    }
    /// <summary>
    /// Response envelope of the record service. QueryOrderMyswl returns its Data after copying PID
    /// into Act.
    /// </summary>
    public class CRMPayRespone
    {
        public bool Success { get; set; }
        public int ErrorCode { get; set; }
        public string Message { get; set; }
        public CpnHafYearOrder Data { get; set; }
    }


    public class PayRecord : PayRecordHelp
    {
        public PayRecord() : base()
        {
            // The status starts at Enum_PayStatuss.临时待支付. Dt is then read from the clock again, so
            // it can be slightly later than the Dt the base constructor used for H.
            this.Stt = Common.Enums.Enum_PayStatuss.临时待支付;
            this.Dt = DateTime.Now;
        }
    }

    public class QueryRecord : PayRecordHelp
    {
        public QueryRecord()
            : base()
        {
            // Replaces the base ID with a fresh one of the same 50-character form, discarding the
            // GUID the base constructor made.
            ID = Guid.NewGuid().ToString() + DateTime.Now.ToString("yyyyMMddHHmmss");
        }
    }

    public class RefundRecord : PayRecordHelp
    {
        public RefundRecord()
            : base()
        {
            // Same fresh-ID step as QueryRecord.
            ID = Guid.NewGuid().ToString() + DateTime.Now.ToString("yyyyMMddHHmmss");
        }
    }
    public class CancelRecord : PayRecordHelp
    {
        public CancelRecord()
            : base()
        {
            // Same fresh-ID step as QueryRecord.
            ID = Guid.NewGuid().ToString() + DateTime.Now.ToString("yyyyMMddHHmmss");
        }
    }

    /// <summary>
    /// Plain data: a count, a time and a channel name.
    /// </summary>
    public class ChannelError
    {

        public int count { get; set; }
        public DateTime dt { get; set; }
        public string Channel { get; set; }
    }
    /// <summary>
    /// Plain data that pairs a channel type and an auth type with three strings.
    /// </summary>
    public class PayRcdjson
    {
        public Common.Enums.Enum_ChannelType EC { get; set; }
        public Common.Enums.Enum_AuthType EA { get; set; }
        public string Dt { get; set; }
        public string Mk { get; set; }
        public string AC { get; set; }


    }
}
