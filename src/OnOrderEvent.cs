/*
 * General order status event, carrying the order ID from its base.
 */
namespace BririDex.Contracts.Entity
{
    public class OnOrderEvent : OrderTradeEvent
    {
     
    }
}
