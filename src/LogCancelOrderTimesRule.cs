/*
 * Cancel-count limit rule tied to a logical account.
 */
using BririDex.Contracts.Entity.Log;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class LogCancelOrderTimesRule : CancelOrderTimesRule
    {
       
        public virtual LogAccount LogAccount { get; set; }
    }
}
