/*
 * Cancel count kept against a logical account, reached through LogAccount.
 */
using BririDex.Contracts.Entity.Log;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class LogCancelOrderTimes : CancelOrderTimes
    {

        public virtual LogAccount LogAccount { get; set;}
    }
}
