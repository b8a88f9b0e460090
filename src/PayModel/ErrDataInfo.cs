/*
 * Carries one error record: code, failing data as JSON text, message, state, update time as text,
 * type and company ID.
 */
namespace PayModel
{
    /// <summary>
    /// 错误数据信息
    /// </summary>
    public class ErrDataInfo
    {
        public string ID { get; set; }
        public int ErrCode { get; set; }
        public string ErrJson { get; set; }
        public string ErrInfo { get; set; }
        public int ErrState { get; set; }
        public string ErrUptDtt { get; set; }
        public int Typ { get; set; }
        public string ERPCpnID { get; set; }
    }
}
