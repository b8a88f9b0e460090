/*
 * Wraps one shared DynamoDB client for generic writes, scans and deletes on model types. Puts and
 * batch deletes go through DynamoDBContext, which picks the table from T's own mapping, while
 * scans read the table named in the constructor, or typeof(T).Name when that name is empty. Each
 * scanned item becomes a T in three steps: GetattributeValues lists the properties that carry a
 * DynamoDBDataAt type code, the matching attribute values are copied into a dictionary, and that
 * dictionary round-trips through Json.NET. Every scan follows LastEvaluatedKey page by page,
 * because DynamoDB applies the filter after reading a page and may return an empty page while more
 * pages remain.
 */
using Amazon;
using Amazon.DynamoDBv2;
using Amazon.DynamoDBv2.DataModel;
using Amazon.DynamoDBv2.DocumentModel;
using Amazon.DynamoDBv2.Model;
using Common;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace DynamoDBHelper
{
    /// <summary>
    /// Instances differ only by table name; the credentials, the region and the client are static,
    /// so every instance shares them.
    /// </summary>
    public class DynamoDBBase
    {
        /// <summary>
        /// The AWS public key.
        /// </summary>
        private static string awsAccessKeyId = ConfigurationManager.AppSettings.Get("AwsAccessKey");

        /// <summary>
        /// The AWS private key.
        /// </summary>
        private static string awsSecretAccessKey = ConfigurationManager.AppSettings.Get("AwsSecretKey");

        /// <summary>
        /// Every client this class creates targets this fixed region, with credentials read once
        /// from the AwsAccessKey and AwsSecretKey app settings.
        /// </summary>
        private static RegionEndpoint regionEndpoint = RegionEndpoint.CNNorthWest1;

        /// <summary>
        /// AmazonDynamoDBClient object.
        /// </summary>
        private static AmazonDynamoDBClient client;

        /// <summary>
        /// An empty name means each generic call uses typeof(T).Name.
        /// </summary>
        private string _tablename = "";

        /// <summary>
        /// 指定表名，通过反射Datamode对类构造函数
        /// </summary>
        /// <param name="tablename">数据表名</param>
        public DynamoDBBase(string tablename)
        {
            try
            {
                // A null or empty name makes every generic read fall back to typeof(T).Name, while
                // GetScanItems uses this value exactly as stored.
                _tablename = tablename;
                // The client field is static: the first instance creates it and every later one
                // shares it.
                client = client ?? new AmazonDynamoDBClient(awsAccessKeyId, awsSecretAccessKey, regionEndpoint);
            }
            catch (Exception ex)
            {
                // Rethrows whatever creating the client raised, so construction fails with that
                // exception.
                throw ex;
            }
        }
        /// <summary>
        /// 不指定表名，通过反射Datamode对类构造函数
        /// </summary>
        public DynamoDBBase()
        {
            // Leaves _tablename empty, so every generic read scans the table named after
            // typeof(T).
            try
            {
                client = client ?? new AmazonDynamoDBClient(awsAccessKeyId, awsSecretAccessKey, regionEndpoint);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 执行数据批量保存
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="result">数据集合</param>
        /// <returns></returns>
        public bool InsertMany<T>(List<T> result)
        {
            // Any failure while queuing or writing is logged with its inner message and returned
            // as false; true only means Execute returned without throwing.
            try
            {
                //开始计时器
                Stopwatch watch = new Stopwatch();
                watch.Start();
                // The batch is built on a new context over the shared client, and that context
                // resolves the table from T's mapping, so _tablename plays no part in this write.
                IBatchWrite<T> batchWrite = new DynamoDBContext(client).CreateBatchWrite<T>();
                // Puts are only queued here; nothing reaches the table until Execute runs.
                batchWrite.AddPutItems(result);
                batchWrite.Execute();
                watch.Stop();
                //打印 
                Console.WriteLine($"Insert耗时：{watch.ElapsedMilliseconds},数量{result.Count()}");
                return true;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log($"{ex.Message}{ex.InnerException?.Message}");
                return false;
            }
        }
        /// <summary>
        /// 执行单条记录
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="obj">数据对象</param>
        public void InsertOne<T>(T obj)
        {
            // Saves one object through a new context; unlike InsertMany, errors are not caught and
            // reach the caller.
            DynamoDBContext dbc = new DynamoDBContext(client);
            dbc.Save(obj);
        }

        /// <summary>
        /// 执行数据批量查询
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="keys">查询条件</param>
        /// <param name="where">查询值</param>
        /// <returns></returns>
        public IEnumerable<T> GetMany<T>(string keys, Dictionary<string, AttributeValue> where)
        {
            Stopwatch watch = new Stopwatch();
            watch.Start();
            // Only properties that carry a DynamoDBDataAt attribute can be mapped.
            // GetattributeValues leaves out any public property without one.
            var props = GetattributeValues(typeof(T));

            // Example: with an empty _tablename and T = Heartbeat, the scan reads the table named
            // Heartbeat.
            string tablename = string.IsNullOrEmpty(_tablename) ? typeof(T).Name : _tablename;

            // A null ExclusiveStartKey makes the first Scan start at the beginning of the table.
            Dictionary<string, AttributeValue> lastKeyEvaluated = null;
            List<T> resultList = new List<T>();
            // Each pass reads one page, and a page can hold zero matches yet still return a
            // LastEvaluatedKey, so stopping at the first empty page would miss later items.
            do
            {
                var request = new ScanRequest
                {
                    TableName = tablename,
                    ReturnConsumedCapacity = ReturnConsumedCapacity.TOTAL, //返回消耗的容量单位数量
                    FilterExpression = keys, //条件
                    ExpressionAttributeValues = where, //参数值
                    ExclusiveStartKey = lastKeyEvaluated//定义开始指针
                };
                // keys is a filter expression whose placeholders are resolved from where, e.g.
                // keys CpnId = :c with where holding an entry for :c whose S value is the wanted
                // company ID.
                ScanResponse response = client.Scan(request);
                //转换泛型对象
                foreach (Dictionary<string, AttributeValue> item in response.Items)
                {
                    var dict = new Dictionary<string, object>();
                    // Only attributes whose name matches a marked property and whose type code is
                    // one of the five cases below are copied; everything else is dropped from the
                    // result.
                    foreach (KeyValuePair<string, AttributeValue> a in item)
                    {
                        //如果找到该属性值包含
                        if (props.ContainsKey(a.Key))
                        {
                            //验证其属性类型
                            switch (props[a.Key])
                            {
                                case "N"://数值
                                    // N values stay as the service's number text, so the JSON
                                    // holds a string that Json.NET must convert to the property's
                                    // numeric type.
                                    dict.Add(a.Key, a.Value.N);
                                    break;
                                case "S"://字符串
                                    dict.Add(a.Key, a.Value.S);
                                    break;
                                case "BOOL"://布尔型
                                    dict.Add(a.Key, a.Value.BOOL);
                                    break;
                                case "SS"://字符串集
                                    dict.Add(a.Key, a.Value.SS);
                                    break;
                                case "NS"://数值集
                                    dict.Add(a.Key, a.Value.NS);
                                    break;
                            }
                        }
                    }
                    // The JSON round-trip lets Json.NET match the keys to T's property names and
                    // convert the values; properties with no copied value keep whatever T's
                    // constructor sets.
                    string str = Newtonsoft.Json.JsonConvert.SerializeObject(dict);//序列化json
                    resultList.Add(Newtonsoft.Json.JsonConvert.DeserializeObject<T>(str));//序列化指定对象
                }
                // A missing or empty LastEvaluatedKey means the last page has been read, which
                // ends the loop.
                lastKeyEvaluated = response.LastEvaluatedKey;//回执指针
            } while (lastKeyEvaluated != null && lastKeyEvaluated.Count != 0);
            watch.Stop();
            //打印 
            Console.WriteLine($"Query耗时：{watch.ElapsedMilliseconds},数量{resultList.Count()}");
            // Returns an empty list when nothing matches; scan errors are not caught and reach the
            // caller.
            return resultList;
        }
        /// <summary>
        /// 执行数据批量记录数
        /// </summary>
        /// <typeparam name="T">泛型</typeparam>
        /// <param name="keys">查询条件</param>
        /// <param name="where">查询值</param>
        /// <returns></returns>
        public int GetCount<T>(string keys, Dictionary<string, AttributeValue> where)
        {
            // Uses the same table-name fallback as GetMany but converts nothing, so no type codes
            // are needed.
            string tablename = string.IsNullOrEmpty(_tablename) ? typeof(T).Name : _tablename;

            Dictionary<string, AttributeValue> lastKeyEvaluated = null;
            int count = 0;
            do
            {
                var request = new ScanRequest
                {
                    TableName = tablename,
                    ReturnConsumedCapacity = ReturnConsumedCapacity.TOTAL, //返回消耗的容量单位数量
                    FilterExpression = keys, //条件
                    ExpressionAttributeValues = where, //参数值
                    ExclusiveStartKey = lastKeyEvaluated//定义开始指针
                };
                ScanResponse response = client.Scan(request);
                // Adds only the items that passed the filter on this page; a page with zero
                // matches adds 0 and the loop still continues while a key is returned.
                count += response.Items.Count();//统计记录数
                lastKeyEvaluated = response.LastEvaluatedKey;//回执指针
            } while (lastKeyEvaluated != null && lastKeyEvaluated.Count != 0);

            // Example: three pages with 3, 0 and 2 matches give 5.
            return count;
        }
        /// <summary>
        /// 获取某个符合条件的泛型的数据对象
        /// </summary>
        /// <typeparam name="T">泛型类</typeparam>
        /// <param name="keys">查询条件</param>
        /// <param name="where">查询值</param>
        /// <returns></returns>
        public T Get<T>(string keys, Dictionary<string, AttributeValue> where)
        {
            var props = GetattributeValues(typeof(T));
            string tablename = string.IsNullOrEmpty(_tablename) ? typeof(T).Name : _tablename;
            // Scans page by page, from each page's LastEvaluatedKey, until a page holds a match or
            // the table ends.
            Dictionary<string, AttributeValue> lastKeyEvaluated = null;
            List<T> resultList = new List<T>();
            // Unlike GetMany, this loop also stops as soon as a page has produced at least one
            // item, so later pages are not read.
            do
            {
                var request = new ScanRequest
                {
                    TableName = tablename,
                    FilterExpression = keys, //条件
                    ExpressionAttributeValues = where, //参数值
                    ExclusiveStartKey = lastKeyEvaluated//定义开始指针
                };
                ScanResponse response = client.Scan(request);
                //转换泛型对象
                foreach (Dictionary<string, AttributeValue> item in response.Items)
                {
                    var dict = new Dictionary<string, object>();
                    foreach (var a in item)
                    {
                        if (props.ContainsKey(a.Key))
                        {
                            switch (props[a.Key])
                            {
                                case "N":
                                    dict.Add(a.Key, a.Value.N);
                                    break;
                                case "S":
                                    dict.Add(a.Key, a.Value.S);
                                    break;
                                case "BOOL":
                                    dict.Add(a.Key, a.Value.BOOL);
                                    break;
                                case "SS":
                                    dict.Add(a.Key, a.Value.SS);
                                    break;
                                case "NS":
                                    dict.Add(a.Key, a.Value.NS);
                                    break;
                            }
                        }
                    }
                    string str = Newtonsoft.Json.JsonConvert.SerializeObject(dict);//序列化json
                    resultList.Add(Newtonsoft.Json.JsonConvert.DeserializeObject<T>(str));//序列化指定对象
                }
                lastKeyEvaluated = response.LastEvaluatedKey;//回执指针
            } while (resultList.Count == 0 && lastKeyEvaluated != null && lastKeyEvaluated.Count != 0);
            // Returns the first item of that page, or default(T), which is null for a class, when
            // no page holds a match.
            return resultList.FirstOrDefault();
        }
        /// <summary>
        /// 删除表
        /// </summary>
        /// <param name="tablename">表名</param>
        public void DeleteTable(string tablename)
        {
            // The instance's own table name is left as it is.
            var request = new DeleteTableRequest
            {
                TableName = tablename,
            };
            // The request is not caught, so an error such as a missing table reaches the caller;
            // the instance keeps its own table name.
            client.DeleteTable(request);
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <typeparam name="T">泛型类</typeparam>
        /// <param name="keys">查询条件</param>
        /// <param name="where">查询值</param>
        /// <returns></returns>
        public bool DeleteMany<T>(string keys, Dictionary<string, AttributeValue> @where)
        {
            // Any failure, in the scan or in the delete, is logged with its inner message and
            // returned as false.
            try
            {
                // The timing covers both the full GetMany scan and the batch delete.
                Stopwatch watch = new Stopwatch(); //开始计时器
                watch.Start();
                //批删除功能类
                IBatchWrite<T> batchDelete = new DynamoDBContext(client).CreateBatchWrite<T>();

                //先查询，返回值
                IEnumerable<T> tlist = GetMany<T>(keys, where);

                //把列表添加到要删除的对象
                batchDelete.AddDeleteItems(tlist);
                // 开始执行数据操作
                batchDelete.Execute();

                watch.Stop();
                //打印 
                Console.WriteLine($"Delete耗时：{watch.ElapsedMilliseconds},数量{tlist.Count()}");
                // true only means neither the scan nor Execute threw.
                return true;
            }
            catch (Exception ex)
            {
                LoggerHelper.Log($"{ex.Message}{ex.InnerException?.Message}");
                return false;
            }
        }
        /// <summary>
        /// 批量删除
        /// </summary>
        /// <typeparam name="T">泛型类</typeparam>
        /// <param name="keys">查询条件</param>
        /// <param name="where">查询值</param>
        /// <returns></returns>
        public bool DeleteManyPage<T>(string keys, Dictionary<string, AttributeValue> @where)
        {
            // Timing starts before the try, so the printed time covers every page.
            Stopwatch watch = new Stopwatch(); //开始计时器
            watch.Start();
            try
            {
                // count counts scan pages and their batch executes, not deleted items, and it is
                // the number the final log line prints.
                int count = 0;//批次数量
                var props = GetattributeValues(typeof(T));

                // Same fallback as the other reads: an empty _tablename means typeof(T).Name.
                string tablename = string.IsNullOrEmpty(_tablename) ? typeof(T).Name : _tablename;

                //查询指针
                Dictionary<string, AttributeValue> lastKeyEvaluated = null;
                //回执数据集
                List<T> resultList = new List<T>();
                //带回执查询，这里要使用do while的原因是由于dynamodb查询特定值不会返回正确的总数据，boto3封装过，因此使用这种方式进行处理
                do
                {
                    //批删除功能类
                    IBatchWrite<T> batchDelete = new DynamoDBContext(client).CreateBatchWrite<T>();
                    //查询条件
                    var request = new ScanRequest
                    {
                        TableName = tablename,//表名
                        ReturnConsumedCapacity = ReturnConsumedCapacity.TOTAL, //返回消耗的容量单位数量
                        FilterExpression = keys, //条件
                        ExpressionAttributeValues = where, //参数值
                        ExclusiveStartKey = lastKeyEvaluated//定义开始指针
                    };
                    // Each pass scans one page and runs its own batch delete before asking for the
                    // next page, so deletes happen while the scan is still under way.
                    ScanResponse response = client.Scan(request);
                    //转换泛型对象
                    foreach (Dictionary<string, AttributeValue> item in response.Items)
                    {
                        var dict = new Dictionary<string, object>();
                        foreach (KeyValuePair<string, AttributeValue> a in item)
                        {
                            if (props.ContainsKey(a.Key))
                            {
                                switch (props[a.Key])
                                {
                                    case "N":
                                        dict.Add(a.Key, a.Value.N);
                                        break;
                                    case "S":
                                        dict.Add(a.Key, a.Value.S);
                                        break;
                                    case "BOOL":
                                        dict.Add(a.Key, a.Value.BOOL);
                                        break;
                                    case "SS":
                                        dict.Add(a.Key, a.Value.SS);
                                        break;
                                    case "NS":
                                        dict.Add(a.Key, a.Value.NS);
                                        break;
                                }
                            }
                        }
                        string str = Newtonsoft.Json.JsonConvert.SerializeObject(dict);//序列化json
                        resultList.Add(Newtonsoft.Json.JsonConvert.DeserializeObject<T>(str));//序列化指定对象
                    }
                    // The next page's start key is taken before this page's batch executes; an
                    // empty key ends the loop after this pass.
                    lastKeyEvaluated = response.LastEvaluatedKey;//回执指针
                    //把列表添加到要删除的对象
                    batchDelete.AddDeleteItems(resultList);
                    // 开始执行数据操作
                    batchDelete.Execute();
                    count++;//累加批次
                } while (lastKeyEvaluated != null && lastKeyEvaluated.Count != 0);

                watch.Stop();
                //打印 
                Console.WriteLine($"Delete耗时：{watch.ElapsedMilliseconds},数量{count}");
                return true;
            }
            catch (Exception ex)
            {
                // Any failure on any page is logged and returned as false, after the batches
                // already executed have run.
                LoggerHelper.Log($"{ex.Message}{ex.InnerException?.Message}");
                return false;
            }
        }
        /// <summary>
        /// Collects the raw attribute maps from every page without converting them to a type.
        /// </summary>
        private List<Dictionary<string, AttributeValue>> GetScanItems(string keys, Dictionary<string, AttributeValue> where)
        {
            Dictionary<string, AttributeValue> lastKeyEvaluated = null;
            List<Dictionary<string, AttributeValue>> resultList = new List<Dictionary<string, AttributeValue>>();
            //这里要使用do while的原因是由于dynamodb查询特定值不会返回正确的总数据，boto3封装过，因此使用这种方式进行处理
            do
            {
                var request = new ScanRequest
                {
                    TableName = _tablename,
                    ReturnConsumedCapacity = ReturnConsumedCapacity.TOTAL, //返回消耗的容量单位数量
                    FilterExpression = keys, //条件
                    ExpressionAttributeValues = where, //参数值
                    ExclusiveStartKey = lastKeyEvaluated//定义开始指针
                };
                ScanResponse response = client.Scan(request);

                // Pages with no matching items add nothing but do not end the loop.
                resultList.AddRange(response.Items);

                lastKeyEvaluated = response.LastEvaluatedKey;
            } while (lastKeyEvaluated != null && lastKeyEvaluated.Count != 0);
            return resultList;
        }
        /// <summary>
        /// 获取类的成员名称与DynamoDB的类型
        /// </summary>
        /// <param name="type">反射类的类型</param>
        /// <returns></returns>
        public static Dictionary<string, string> GetattributeValues(Type type)
        {
            // Maps each property name to its DynamoDB type code, e.g. a property Name whose
            // DynamoDBDataAt attribute got "S" as its first constructor argument adds Name → "S".
            Dictionary<string, string> result = new Dictionary<string, string>();

            // Only public properties are inspected.
            PropertyInfo[] propertyInfos = type.GetProperties();

            //循环出属性上的构造函数
            foreach (var item in propertyInfos)
            {
                //获取DynamoDB类型
                var dynamoType = item.CustomAttributes.Where(x => x.AttributeType.Name == "DynamoDBDataAt").FirstOrDefault()?.ConstructorArguments.FirstOrDefault().Value;
                //添加到字典里面
                if (dynamoType != null)
                    result.Add(item.Name, dynamoType.ToString());
            }
            // Properties without the attribute are absent, so an empty dictionary means no scanned
            // attribute will be copied into T.
            return result;
        }
    }
}
