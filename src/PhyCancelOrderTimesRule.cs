/*
 * Cancel-count limit rule, linked here to a logical account.
 */
using BririDex.Contracts.Entity.Log;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class PhyCancelOrderTimesRule : CancelOrderTimesRule
    {
       
        public virtual LogAccount LogAccount { get; set; }
    }
}
