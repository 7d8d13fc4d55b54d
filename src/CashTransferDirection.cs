namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// 入金/出金
    /// </summary>
    public enum CashTransferDirection
    {
        /// <summary>
        /// 入金
        /// </summary>
        Invest = 0,

        /// <summary>
        /// 出金
        /// </summary>
        Disinvest
    }
}
