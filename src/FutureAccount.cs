/*
 * Futures account entity. Balance, margin, commission, profit and deposit or withdrawal figures
 * are plain settable values. A risk ratio is derived from margin over balance. The account can
 * also hold the Ats.Core futures account it was built from, which is kept out of the mapping and
 * handed back on request. Freezing or unfreezing funds is not supported on this account type.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using Ats.Core;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// 期货账户
    /// </summary>
    public class FutureAccount : SecurityAccount
    {
        /// <summary>
        /// Set only by the wrapping constructor; when the parameterless constructor is used it
        /// stays null, and GetCoreFutureAccount then returns null.
        /// </summary>
        [NotMapped]
        private readonly Ats.Core.FutureAccount futureAccount;

        public FutureAccount()
            : base(EnumMarket.Future)
        {
        }

        /// <summary>
        /// Chains to this() so the market is still set to Future before the core account is stored.
        /// </summary>
        public FutureAccount(Ats.Core.FutureAccount futureAccount)
            : this()
        {
            this.futureAccount = futureAccount;
        }

        /// <summary>
        /// 昨日权益
        /// </summary>
        public decimal PreBalance { get; set; }

        /// <summary>
        /// 权益
        /// </summary>
        public decimal Balance { get; set; }

        /// <summary>
        /// 持仓盈亏
        /// </summary>
        public decimal PositionProfit { get; set; }

        /// <summary>
        /// 账户资金 可用金额
        /// </summary>
        public override decimal Available { get; set; }

        /// <summary>
        /// Both Freeze and Unfreeze throw NotSupportedException, so no caller can reserve futures
        /// funds through this account.
        /// </summary>
        public override bool Freeze(decimal frozenAmount)
        {
            throw new NotSupportedException();
        }

        public override bool Unfreeze(decimal unfrozenAmount)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 总手续费
        /// </summary>
        public decimal Commission { get; set; }

        /// <summary>
        /// 保证金
        /// </summary>
        public decimal CurrentMargin { get; set; }

        /// <summary>
        /// 冻结保证金
        /// </summary>
        public decimal FrozenMargin { get; set; }

        /// <summary>
        /// 冻结手续费
        /// </summary>
        public decimal FrozenCommission { get; set; }

        /// <summary>
        ///平仓盈亏
        /// </summary>
        public decimal CloseProfit { get; set; }

        /// <summary>
        /// 入金
        /// </summary>
        public decimal Deposit { get; set; }

        /// <summary>
        /// 出金
        /// </summary>
        public decimal Withdrawal { get; set; }

        /// <summary>
        /// 风险比率 已用保证金/账户权益
        /// </summary>
        public decimal Risk
        {
            // Rounded to four decimals, and a zero or negative balance yields 0 instead of a
            // division. For example, margin 25,000 over balance 80,000 gives 0.3125.
            get { return Balance > 0 ? Math.Round(CurrentMargin / Balance, 4) : 0; }
        }

        public Ats.Core.FutureAccount GetCoreFutureAccount()
        {
            return futureAccount;
        }
    }
}
