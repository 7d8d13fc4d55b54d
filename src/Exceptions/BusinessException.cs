/*
 * Thrown, as OrderTests expect, for an order user the account lacks or a fill on a cancelled
 * order.
 */
using System;

namespace BririDex.Contracts.Exceptions
{
    /// <summary>
    /// 业务规则不允许的操作
    /// </summary>
    public class BusinessException : Exception
    {
        public BusinessException(string message) : base(message)
        {
        }
    }
}
