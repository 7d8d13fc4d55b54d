/*
 * A cancel-count limit scoped by market and product, with a flag marking the rule that applies by
 * default; subclasses attach each rule to an account.
 */
using Ats.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class CancelOrderTimesRule
    {
        [Required]
        [Key]
        public Guid Id { get; set; }

        

        public bool IsGlobalDefault { get; set; }


        public EnumMarket Market { get; set; }

      
        public string ProductId { get; set; }

        public int MaxCancelCount { get; set; }

        public int RejectRule { get; set; }
    }
}
