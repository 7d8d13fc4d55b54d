// Stand-in for the trading engine's Ats.Core: only the members that BririDex.Contracts uses.
using System;

namespace Ats.Core
{
    /// <summary>
    /// 引擎成交
    /// </summary>
    public class Trade
    {
        public string GUID { get; set; }
        public string OrderGUID { get; set; }
        public double Price { get; set; }
        public EnumBuySell Direction { get; set; }
        public string BrokerID { get; set; }
        public string ExchangeID { get; set; }
        public EnumHedgeFlag HedgeFlag { get; set; }
        public string InstrumentID { get; set; }
        public EnumMarket InstrumentType { get; set; }
        public string InvestorID { get; set; }
        public EnumOpenClose OpenOrClose { get; set; }
        public double TradeBalance { get; set; }
        public DateTime TradeTime { get; set; }
        public string FundUnit { get; set; }
        public int Volume { get; set; }
    }
}
