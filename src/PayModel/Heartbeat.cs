/*
 * Describes one heartbeat report from a payment machine: company, network address (MAC, IP, port),
 * operating system details, motherboard ID, location, timestamp, pay type, channel and version.
 * Only PayTyp has a default, the empty string, so it is never null on a new object.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Common.Enums;
namespace PayModel
{
    public class Heartbeat
    {
        /// <summary>
        /// 企业号
        /// </summary>
        [DescriptionAttribute("企业号")]
        public string CpnId { get; set; }
        public string MAC { get; set; }
        public string Port { get; set; }
        public string IP { get; set; }
        public string SystemType { get; set; }
        public string SystemName { get; set; }
        public string SystemInfo { get; set; }
        public string MotherBoardID { get; set; }
        public string Longitude { get; set; }
        public string Latitude { get; set; }
        public string City { get; set; }
        public DateTime Dt { get; set; }
        public string PayTyp { get; set; } = string.Empty;
        public DateTime? Assemblytime { get; set; }
        public int HeartbeatType { get; set; }
        /// <summary>
        /// Held as plain text here, unlike the enum PayChannel in the database models.
        /// </summary>
        public string PayChannel { get; set; }
        public string Version { get; set; }
    }

}
