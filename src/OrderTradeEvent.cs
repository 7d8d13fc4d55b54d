/*
 * Base for order events, adding the order ID to the event fields.
 */
using System.ComponentModel.DataAnnotations;


namespace BririDex.Contracts.Entity
{
    public class OrderTradeEvent : TradeEvent
    {

        /// <summary>
        /// 报单ID
        /// </summary>
        public string OrderId { get; set; }
    }
}
