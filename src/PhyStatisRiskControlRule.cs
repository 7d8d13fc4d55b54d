/*
 * Static risk-control rule set, linked to a logical account.
 */
using Ats.Core;
using BririDex.Contracts.Entity.Log;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class PhyStatisRiskControlRule : StatisRiskControlRule
    {
        public virtual LogAccount LogAccount { get; set; }

    }
}
