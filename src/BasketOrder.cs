/*
 * Groups the child Order entities of one batch trade under a single Guid key, and keeps the owning
 * user's id as a plain string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace BririDex.Contracts.Entity
{
    public class BasketOrder
    {
        /// <summary>
        /// 批量算法交易单的Guid号
        /// </summary>
        [Required, Key]
        public Guid BasketOrderId { get; set; }

        public string UserId { get; set; }

        /// <summary>
        /// 属于该批量笔交易内拆分的子交易集合
        /// </summary>
        public ICollection<Order> BasketOrders { get; set; }
    }
}
