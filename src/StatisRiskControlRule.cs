using Ats.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// Static risk settings. Every Enable flag is an independent bool, and this type does not make
    /// the others depend on EnableStaticRickControl. MaxPriceShift is decimal while MaxCYBChange
    /// and MinCYBChange are double, so mixing them needs an explicit conversion. A new instance has
    /// every flag false and every limit 0.
    /// </summary>
    public class StatisRiskControlRule
    {
        /// <summary>
        /// Guid key. Name-list entries use a string key instead.
        /// </summary>
        [Key]
        [Required]
        public Guid Id { get; set; }


        /// <summary>
        /// 是否为全局默认
        /// </summary>
        public bool IsGlobalDefault { get; set; }


        /// <summary>
        /// 启用静态风控规则
        /// </summary>
        public bool EnableStaticRickControl { get; set; }


        /// <summary>
        /// 启动白名单
        /// </summary>
        public bool EnableWhiteName { get; set; }


        /// <summary>
        /// 启动黑名单
        /// </summary>
        public bool EnableBlackName { get; set; }


        /// <summary>
        /// 启动最大价格偏离控制
        /// </summary>
        public bool EnablePriceShift { get; set; }


        /// <summary>
        /// 启用涨跌停控制
        /// </summary>
        public bool EnableUpDropLimit { get; set; }

        /// <summary>
        /// 最大价格偏离度
        /// </summary>
        public decimal MaxPriceShift { get; set; }

        /// <summary>
        /// 启用ST处理审核
        /// </summary>
        public bool EnableStStock { get; set; }

        /// <summary>
        /// 启用创业板审核
        /// </summary>
        public bool EnableCYBStock { get; set; }

        /// <summary>
        /// 启用创业板价格偏离控制
        /// </summary>
        public bool EnableControlCYBChange { get; set; }

        /// <summary>
        /// 创业板偏离最高价格之上的百分比
        /// </summary>
        public double MaxCYBChange { get; set; }

        /// <summary>
        /// 创业板偏离最低价格之下的百分比
        /// </summary>
        public double MinCYBChange { get; set; }


        /// <summary>
        /// 现货强制限价委托
        /// </summary>
        public bool StockOnlyLimitPrice { get; set; }


        ///<summary>
        ///期货强制限价委托
        ///</summary>
        public bool FutureOnlyLimitPrice { get; set; }


        /// <summary>
        /// 打开期货打开期权合约最大撤单次数
        /// </summary>
        public bool EnableFutureCancelOrderTimes { get; set; }
    }
}
