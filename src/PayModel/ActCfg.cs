using Common;
using System;
using System.Collections.Generic;
namespace PayModel
{
    /// <summary>
    /// 账号配置
    /// </summary>
    public class ActCfg
    {
        /// <summary>
        /// All four lists start out empty so callers can add to them without a null check.
        /// CircuitBreakerConfig is not set up here and may be null.
        /// </summary>
        public ActCfg()
        {
            cpnActMchinRcd = new List<DBPayModel.CpnActMchinRcd>();
            actChannelCfg = new List<DBPayModel.ActChannelCfg>();
            actChannelCfgRul = new List<DBPayModel.ActChannelCfgRul>();
            ActBanks = new List<ActBank>();
        }
        /// <summary>
        /// 企业ID
        /// </summary>
        public string CpnId { set; get; }
        /// <summary>
        /// 内部使用企业ID
        /// </summary>
        public string ERPCpnId { set; get; }
        /// <summary>
        /// Mac地址
        /// </summary>
        public string Mac { set; get; }
        /// <summary>
        /// 监听端口
        /// </summary>
        public string Port { set; get; }
        /// <summary>
        /// IP地址
        /// </summary>
        public string IP { get; set; }
        /// <summary>
        /// 全局配置
        /// </summary>
        public string Cfg { set; get; }
        /// <summary>
        /// 前置机账户活动关系表
        /// </summary>
        public List<DBPayModel.CpnActMchinRcd> cpnActMchinRcd { set; get; }
        /// <summary>
        /// 获取账户活动配置表
        /// </summary>
        public List<DBPayModel.ActChannelCfg> actChannelCfg { set; get; }
        /// <summary>
        /// 获取账户活动规则配置表
        /// </summary>
        public List<DBPayModel.ActChannelCfgRul> actChannelCfgRul { set; get;}
        public List<ActBank> ActBanks { set; get; }

        /// <summary>
        /// 加密秘钥
        /// </summary>
        public string Deskey { set; get; }
        
        /// <summary>
        /// 熔断配置
        /// </summary>
        public CircuitBreakerConfig CircuitBreakerConfig { set; get; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        public DateTime? Updt { set; get; }
    }

    /// <summary>
    /// 熔断配置类
    /// </summary>
    public class CircuitBreakerConfig
    {
        /// <summary>
        /// 企业ID
        /// </summary>
        public string CpnId { get; set; }
        /// <summary>
        /// 触发维护重启策略的 5 分钟内异常次数阈值(次)
        /// </summary>
        public int AnomalyThreshold { get; set; } = 5;
        /// <summary>
        /// 从昏迷重新进入状态所需的周期数
        /// </summary>
        public int RecoveryRequiredCycles { get; set; } = 1;
        /// <summary>
        /// 熔断器有效时期,单位/分钟
        /// </summary>
        public int CircuitBreakerTtlMinutes { get; set; } = 240;

        /// <summary>
        /// 异常检测分钟数
        /// </summary>
        public int DetectionWindowMinutes { get; set; } = 1;

        /// <summary>
        /// 慢执行阈值(次),在一分钟内多次检测到执行缓慢，且执行时间超出SlowThresholdSeconds
        /// </summary>
        public int SlowThreshold { get; set; } = 5;
        /// <summary>
        /// 多秒视为慢(秒)
        /// </summary>
        public int SlowThresholdSeconds { get; set; } = 20;
    }
}
