// Stand-in for the trading engine's Ats.Core: only the members that BririDex.Contracts uses.
using System;

namespace Ats.Core
{
    /// <summary>
    /// 引擎报单
    /// </summary>
    public class Order
    {
        public string GUID { get; set; }
        public string InstrumentID { get; set; }
        public string ExchangeID { get; set; }
        public EnumBuySell Direction { get; set; }
        public EnumOpenClose OpenOrClose { get; set; }
        public EnumHedgeFlag HedgeFlag { get; set; }
        public double BalanceTraded { get; set; }
        public EnumMarket InstrumentType { get; set; }
        public string UserID { get; set; }
        public string InvestorID { get; set; }
        public double LimitPrice { get; set; }
        public int Volume { get; set; }
        public EnumMQOrderStatus MQOrderStatus { get; set; }
        public string StatusMsg { get; set; }
        public string BrokerID { get; set; }
        public EnumOrderPriceType PriceType { get; set; }
        public EnumOrderTimeForce TimeForce { get; set; }
        public DateTime InsertTime { get; set; }
        public int VolumeTraded { get; set; }
        public EnumRejectReason OrderRejectReason { get; set; }
    }
}
