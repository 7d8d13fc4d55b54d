/*
 * Extends the shared account with links to users, permissions, portfolios, control and
 * trade-balance records and one physical account, and copies added positions into that physical
 * account.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace BririDex.Contracts.Entity.Log
{
    public partial class LogAccount : AbstractAccount
    {
        #region properties
        /// <summary>
        /// 是否默认基金
        /// </summary>
        public bool IsDefault { get; set; }

        public virtual LogAccountControl LogAccountControl { get; set; }

        public virtual LogAccountTradeBalance LogAccountTradeBalance { get; set; }

        /// <summary>
        /// 多个用户关联
        /// </summary>
        public virtual ICollection<User> Users { get; set; }

        /// <summary>
        /// 权限信息
        /// </summary>
        public virtual ICollection<AccountPermission> AccountPermissions { get; set; }

        /// <summary>
        /// 多个账户对应1个物理账户，出入金管理
        /// </summary>
        public virtual Phy.PhyAccount PhyAccount { get; set; }

        /// <summary>
        /// 与账户关联的投资组合
        /// </summary>
        public virtual ICollection<Portfolio> Portfolios { get; set; }

        public override bool AddPosition(Position position)
        {
            if (this.PhyAccount != null)
            {
                // The position goes to PhyAccount before the base class checks for a duplicate,
                // and the result of that call is ignored, so a position rejected here with false
                // may still be added there.
                this.PhyAccount.AddPosition(position);
            }
            return base.AddPosition(position);
        }

        #endregion
    }
}
