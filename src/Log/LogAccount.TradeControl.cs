using BririDex.Contracts.Entity.Phy;

namespace BririDex.Contracts.Entity.Log
{
    /// <summary>
    /// BuyAbleBalance is double while the other amounts are decimal, so combining them needs an
    /// explicit cast.
    /// </summary>
    public partial class LogAccount : AbstractAccount
    {
        /// <summary>
        /// AccountControl is created here, so a new account never has a null control. It starts
        /// with control off and all limits at zero.
        /// </summary>
        public LogAccount()
        {
            AccountControl = new LogAccountControl();
        }


        /// <summary>
        /// 总买入成交金额
        /// </summary>
        public double BuyAbleBalance { get; set; }


        /// <summary>
        /// 总卖出成交金额
        /// </summary>
        public decimal SellAbleBalance { get; set; }


        /// <summary>
        /// 总成交差额
        /// </summary>
        public decimal TradeBalance { get; set;}



        /// <summary>
        /// 净买入额
        /// </summary>
        public decimal HighNet { get; set; }


        /// <summary>
        /// 净卖出额
        /// </summary>
        public decimal LowNet { get; set; }


        /// <summary>
        /// 账户交易状态控制
        /// </summary>
        public virtual LogAccountControl AccountControl { get; set; }
    }
}
