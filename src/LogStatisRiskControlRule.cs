/*
 * Static risk-control rule set used for logical accounts.
 */
using Ats.Core;
using BririDex.Contracts.Entity.Log;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class LogStatisRiskControlRule : StatisRiskControlRule
    {
        
    }
}
