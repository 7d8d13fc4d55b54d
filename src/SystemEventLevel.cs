namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// 系统级事件等级
    /// </summary>
    public enum SystemEventLevel
    {
        /// <summary>
        /// 一般性信息
        /// </summary>
        Info,

        /// <summary>
        /// 警告信息
        /// </summary>
        Warning,

        /// <summary>
        /// 致命性错误
        /// </summary>
        Fatal
    }
}
