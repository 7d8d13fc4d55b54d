/*
 * A named, dated container of position details under one logical account, with default and closed
 * flags. The Add and Remove helpers let callers change Details without checking first whether the
 * collection exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using BririDex.Contracts.Entity.Log;

namespace BririDex.Contracts.Entity
{
    public class Portfolio : EntityBase
    {
        [Required]
        public string Name { get; set; }

        [Required]
        public virtual LogAccount LogAccount { get; set; }

        [Required]
        public bool IsDefault { get; set; }

        [Required]
        public DateTime CreationTime { get; set; }

        [Required]
        public bool IsClosed { get; set; }

        public ICollection<PositionDetail> Details { get; set; }

        public void AddDetail(PositionDetail positionDetail)
        {
            // Details may still be null, for example when it was never assigned, so the list is
            // created on first add.
            if (Details == null) Details = new List<PositionDetail>();

            Details.Add(positionDetail);
        }

        public void RemoveDetail(PositionDetail positionDetail)
        {
            // With no collection there is nothing to remove, so the call does nothing. When the
            // item is absent, Remove's false result is ignored.
            if (Details != null)
                Details.Remove(positionDetail);
        }
    }
}
