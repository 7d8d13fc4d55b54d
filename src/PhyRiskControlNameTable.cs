/*
 * Black or white list entry, linked to a logical account.
 */
using Ats.Core;
using BririDex.Contracts.Entity.Log;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class PhyRiskControlNameTable : RiskControlNameTable
    {
      
        public virtual LogAccount LogAccount { get; set; }
    }
}
