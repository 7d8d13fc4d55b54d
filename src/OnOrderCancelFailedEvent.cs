/*
 * Order event that adds the text explaining why a cancel failed.
 */
namespace BririDex.Contracts.Entity
{
    public class OnOrderCancelFailedEvent : OrderTradeEvent
    {


        /// <summary>
        /// 撤单失败的信息
        /// </summary>
        public string FailedMessage { get; set; }
    }
}
