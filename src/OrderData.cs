/*
 * Describes one order placed for a user within a portfolio: the instrument, exchange, side,
 * open/close and hedge flags. The logical account and routing channel are not stored but read
 * through the portfolio.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Ats.Core;
using BririDex.Contracts.Entity.Log;

namespace BririDex.Contracts.Entity
{
    public class OrderData : EntityBase
    {
        [Required]
        public virtual Portfolio Portfolio { get; set; }

        /// <summary>
        /// This throws NullReferenceException when Portfolio is null, unlike the Channel property,
        /// which guards it.
        /// </summary>
        public LogAccount LogAccount => Portfolio.LogAccount;

        [Required]
        public virtual User User { get; set; }

        [Required]
        public string InstrumentId { get; set; }

        [Required]
        public EnumMarket InstrumentType { get; set; }

        [Required]
        public EnumOpenClose OpenOrClose { get; set; }

        [Required]
        public string ExchangeId { get; set; }

        [Required]
        public EnumBuySell BuyOrSell { get; set; }

        [Required]
        public EnumHedgeFlag HedgeFlag { get; set; }

        /// <summary>
        /// Marked NotMapped because the value is computed on each read. It returns null when
        /// Portfolio or PhyAccount is null, and otherwise asks the physical account for the channel
        /// matching the instrument type.
        /// </summary>
        [NotMapped]
        public Channel Channel => Portfolio?.LogAccount.PhyAccount?.GetChannel(InstrumentType);
    }
}
