namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// A new instance starts with EnableControl false and every limit at 0. These limits are double
    /// while LogAccount's own amounts are decimal.
    /// </summary>
    public class LogAccountControl : EntityBase
    {

        /// <summary>
        /// 启用账户净买、卖额度控制
        /// </summary>
        public bool EnableControl { get; set; }

        /// <summary>
        /// 累计买入额度上限
        /// </summary>
        public double MaxBuyBalance { get; set; }

        /// <summary>
        /// 累计卖出额度上限
        /// </summary>
        public double MaxSellBalance { get; set; }

        /// <summary>
        /// 账户净买入额度上限
        /// </summary>
        public double HighNet { get; set; }


        /// <summary>
        /// 账户净买入额下限
        /// </summary>
        public double LowNet { get; set; }
    }

}
