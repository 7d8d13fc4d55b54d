/*
 * Black or white list entry for the logical account side.
 */
using Ats.Core;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class LogRiskControlNameTable : RiskControlNameTable
    {
      
    }
}
