/*
 * A named group of users, such as administrators or operators.
 */
using BririDex.Contracts.Exceptions;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// 用户 组  超级管理员、普通操作员
    /// </summary>
    public class UserGroup : EntityBase
    {
        public string Name { get; set; }
    }
}
