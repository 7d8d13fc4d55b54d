/*
 * Per-user trading permissions on one logical account: a flag set of allowed actions, plus links
 * to the user and the account they apply to.
 */
using System;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// View is zero and carries no bit, so a value of 3 grants both cancelling and sending, and 0
    /// grants viewing alone.
    /// </summary>
    [Flags]
    public enum AccountPermissionTypes
    {
        /// <summary>
        /// 查看交易账户
        /// </summary>
        View = 0x00,

        
        /// <summary>
        /// 撤单权限
        /// </summary>
        CancelOrder = 0x01,

        
        /// <summary>
        /// 报单权限
        /// </summary>
        SendOrder = 0x02
    }

    public class AccountPermission : EntityBase
    {

        public virtual User User { get; set; }


        public virtual Log.LogAccount LogAccount { get; set; }


        public AccountPermissionTypes Types { get; set; }


        public string Description { get; set; }

    }
}
