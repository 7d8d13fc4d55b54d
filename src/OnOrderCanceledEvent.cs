/*
 * Order event recording that an order was cancelled, with no extra data.
 */
namespace BririDex.Contracts.Entity
{
    public class OnOrderCanceledEvent : OrderTradeEvent
    {
     
    }
}
