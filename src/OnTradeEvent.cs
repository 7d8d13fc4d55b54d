/*
 * Trade event that adds the ID of the fill it reports.
 */
using System.ComponentModel.DataAnnotations;

namespace BririDex.Contracts.Entity
{
    public class OnTradeEvent : TradeEvent
    {
        /// <summary>
        /// 成交ID
        /// </summary>
        public string TradeId { get;set; }
    }
}
