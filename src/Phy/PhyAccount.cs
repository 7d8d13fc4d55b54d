/*
 * A physical account holding one security account per market. Two lookups find an account or its
 * channel by market type, and both return the first match in the collection.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity.Phy
{
    /// <summary>
    /// Phisical
    /// </summary>
    public class PhyAccount : AbstractAccount
    {
        [Required]
        public virtual ICollection<SecurityAccount> SecurityAccounts { get; set; }

        /// <summary>
        /// Returns the first security account with the given market, or null when none has it.
        /// </summary>
        public SecurityAccount GetSecurityAccount(Ats.Core.EnumMarket marketType)
        {
            return SecurityAccounts.FirstOrDefault(x => x.MarketType == marketType);
        }

        /// <summary>
        /// Returns null when the collection is null, when no account has this market, or when the
        /// matching account has no channel.
        /// </summary>
        public Channel GetChannel(Ats.Core.EnumMarket marketType)
        {
            if (SecurityAccounts == null) return null;

            var sec = SecurityAccounts.FirstOrDefault(x => x.MarketType == marketType);

            if (sec == null || sec.Channel == null) return null;

            return sec.Channel;
        }
    }
}
