/*
 * One black or white list entry, naming an instrument within a market. A flag marks whether the
 * entry applies by default, and subclasses attach entries to accounts.
 */
using Ats.Core;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class RiskControlNameTable
    {
        /// <summary>
        /// Unlike the Guid keys on the rule entities, this key is a string.
        /// </summary>
        [Required]
        [Key]
        public string Id { get; set; }


        /// <summary>
        /// 是否为全局默认
        /// </summary>
        public bool IsGlobalDefault { get; set; }

        /// <summary>
        /// 黑白名单标志，0白名单 1黑名单
        /// </summary>
        public int BlackOrWhite { get; set; }

        /// <summary>
        /// 市场
        /// </summary>
        public EnumMarket Market { get; set; }

        /// <summary>
        /// 合约
        /// </summary>

        public string InstrumentId { get; set; }

    }
}
