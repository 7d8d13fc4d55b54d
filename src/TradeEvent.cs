using System;
using System.ComponentModel.DataAnnotations;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// Abstract base for order and trade event records. Subclasses add the order or trade ID.
    /// </summary>
    public abstract class TradeEvent: EntityBase
    {
        /// <summary>
        /// 事件时间
        /// </summary>
        public DateTime EventTime { get; set; }

        /// <summary>
        /// 状态描述
        /// </summary>
        public string StatusMessage { get; set; }

        /// <summary>
        /// 事件内容
        /// </summary>
        public string Content { get; set; }
    }
}
