/*
 * Order event recording a rejected order, with no extra data.
 */
namespace BririDex.Contracts.Entity
{
    public class OnOrderRejectedEvent : OrderTradeEvent
    {
     
    }
}
