/*
 * Builds a child order split from a parent order. It takes the given price, price type and volume,
 * fixes time-in-force to Day, starts as Submitted with nothing traded, and links the order to its
 * parent and to the parent's OrderData.
 */
using System;
using Ats.Core;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// 子订单实体
    /// </summary>
    public class ChildOrder : AlgoOrder
    {
        /// <summary>
        /// 父订单
        /// </summary>
        public ParentOrder Parent { get; private set; }

        public static ChildOrder CreateChildOrder(ParentOrder parentOrder, int volume, decimal price,
            EnumOrderPriceType priceType)
        {
            // InsertTime and SplitTime each read DateTime.Now on their own, so the two values can
            // differ by a few ticks.
            return new ChildOrder
            {
                Price = price,
                PriceType = priceType,
                TimeForce = EnumOrderTimeForce.Day,
                Volume = volume,
                VolumeTraded = 0,
                Status = EnumMQOrderStatus.Submitted,
                InsertTime = DateTime.Now,
                SplitTime = DateTime.Now,
                Parent = parentOrder,
                OrderData = parentOrder.OrderData,
            };
        }
    }
}
