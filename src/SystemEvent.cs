using System;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// 系统提示事件
    /// </summary>
    public class SystemEvent : EntityBase
    {
        /// <summary>
        /// 模块名称。如TradeApiController
        /// </summary>
        public string ModuleName { get; set; }

        public virtual User User { get; set; }

        /// <summary>
        /// 事件内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 事件发生时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// Time is not filled in automatically, so the caller must set it.
        /// </summary>
        public SystemEventLevel Level { get; set; }

        /// <summary>
        /// Defaults to false, so new events count as unhandled.
        /// </summary>
        public bool IsHandled { get; set; }

    }
}
