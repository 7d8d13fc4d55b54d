/*
 * A login user with a name and a password. The user belongs to a group and owns logical accounts,
 * and per-account permission entries govern what the user may do on each account.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BririDex.Contracts.Entity
{
    public class User : EntityBase
    {

        /// <summary>
        /// 用户名
        /// </summary>
        [Required]
        public string UserName { get; set; }


        /// <summary>
        /// 密码
        /// </summary>
        [Required]
        public string Password { get; set; }


        /// <summary>
        /// 所属账户
        /// </summary>
        public virtual ICollection<Log.LogAccount> LogAccounts { get; set; }


        /// <summary>
        /// Each user must belong to a group.
        /// </summary>
        [Required]
        public virtual UserGroup Group { get; set; }


        /// <summary>
        /// 账户安全权限
        /// </summary>
        public virtual ICollection<AccountPermission> AccountPermissions { get; set; }
    }
}
