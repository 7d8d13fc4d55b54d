/*
 * Cancel count kept against a physical account.
 */
using BririDex.Contracts.Entity.Phy;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class PhyCancelOrderTimes : CancelOrderTimes
    {

        public virtual PhyAccount PhyAccount { get; set; }
    }
}
