/*
 * Stock option account with its market set to StockOption. Both Freeze and Unfreeze throw
 * NotSupportedException, so funds cannot be reserved through it.
 */
using System;
using Ats.Core;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// 期权账户
    /// </summary>
    public class StockOptionAccount : SecurityAccount
    {
        public StockOptionAccount() : base(EnumMarket.StockOption)
        {
        }
        public override bool Freeze(decimal frozenAmount)
        {
            throw new NotSupportedException();
        }

        public override bool Unfreeze(decimal unfrozenAmount)
        {
            throw new NotSupportedException();
        }
    }
}
