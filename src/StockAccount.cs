/*
 * Stock cash account whose funds move between an available pool and a frozen pool. Freeze shifts
 * an amount from Available into FrozenMargin, and Unfreeze moves it back. Each returns false and
 * changes nothing when the source pool is too small, so a successful call keeps the sum of the two
 * pools unchanged. Balance and TradingDay are plain values that neither method touches.
 */
using System;
using Ats.Core;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// 股票账户
    /// </summary>
    public class StockAccount : SecurityAccount
    {
        // 账户余额 
        private decimal balance;
        // 冻结金额 (trading froozen margin)
        private decimal frozenMargin;
        // 可用资金 (available binding)
        private decimal available;
        // 账户日期
        private DateTime tradingDay;

        public StockAccount() : base(EnumMarket.Stock)
        {
        }

        public decimal Balance
        {
            get { return balance; }
            set { balance = value; }
        }

        public decimal FrozenMargin
        {
            get { return frozenMargin; }
            set { frozenMargin = value; }
        }

        public override decimal Available
        {
            get { return available; }
            set { available = value; }
        }

        public DateTime TradingDay
        {
            get { return tradingDay; }
            set { tradingDay = value; }
        }

        /// <summary>
        /// 冻结资金
        /// </summary>
        /// <param name="frozenAmount">冻结金额</param>
        /// <returns>冻结成功返回true；否则返回false</returns>
        public override bool Freeze(decimal frozenAmount)
        {
            // Equality passes, so the whole available amount can be frozen. For example, with
            // 1,000 available, freezing 400 leaves 600 available and 400 frozen, while freezing
            // 1,200 returns false.
            if (Available >= frozenAmount)
            {
                FrozenMargin += frozenAmount;
                Available -= frozenAmount;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 解冻资金
        /// </summary>
        /// <param name="unfrozenAmount">解冻金额</param>
        /// <returns>解冻成功返回true；否则返回false</returns>
        public override bool Unfreeze(decimal unfrozenAmount)
        {
            // Mirrors Freeze: only what is frozen can be released. With 400 frozen, unfreezing 500
            // returns false and leaves both pools as they were.
            if (FrozenMargin >= unfrozenAmount)
            {
                FrozenMargin -= unfrozenAmount;
                Available += unfrozenAmount;
                return true;
            }
            return false;
        }
    }
}
