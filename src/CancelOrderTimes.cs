/*
 * A cancel count for one instrument, keyed by a Guid and scoped by market, product and instrument
 * code; subclasses tie each count to an account.
 */
using Ats.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class CancelOrderTimes
    {
        [Required]
        [Key]
        public Guid Id { get; set; }

        public EnumMarket Market { get; set; }
        public string ProductId { get; set; }
        public string InstrumentId { get; set; }

        public int CancelTimes { get; set; }
    }
}
