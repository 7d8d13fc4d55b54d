/*
 * Builds a small account chain: a user, a stock account with its channel, a logical account over a
 * physical account, and a portfolio. It then turns a 100-lot engine buy order into an entity order
 * and books a matching engine fill against it. Finally it prints the order, the trade, the engine
 * order rebuilt from the entity and the trade's cash effect. The entities read through each other:
 * the order finds its user and channel through the portfolio, and the trade reads the order.
 */
using System;
using System.Collections.Generic;
using Ats.Core;
using BririDex.Contracts.Entity;
using BririDex.Contracts.Entity.Log;
using BririDex.Contracts.Entity.Phy;

namespace BririDex.Contracts.Example
{
    /// <summary>
    /// A trading service's round trip: an engine order and its fill through the entity contracts.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            var user = new User { Id = Guid.NewGuid(), UserName = "trader1" };
            var stockAccount = new StockAccount
            {
                Channel = new Channel(new AccountInfo { AccountID = "INV01", BrokerID = "BRK", FundAccount = "F100" })
            };
            var account = new LogAccount
            {
                Name = "Fund A",
                Users = new List<User> { user },
                PhyAccount = new PhyAccount { Name = "Broker A", SecurityAccounts = new List<SecurityAccount> { stockAccount } }
            };
            var portfolio = new Portfolio { Name = "Main", LogAccount = account };
            // The portfolio already points at the account; this sets the back-link from the
            // account to its portfolios.
            account.Portfolios = new List<Portfolio> { portfolio };

            // UserID must match the UserName of a user on the portfolio's account, or CreateOrder
            // throws BusinessException, as OrderTests expect.
            var engineOrder = new Ats.Core.Order
            {
                GUID = Guid.NewGuid().ToString(),
                UserID = "trader1",
                InstrumentID = "600000.SH",
                ExchangeID = "SSE",
                InstrumentType = EnumMarket.Stock,
                Direction = EnumBuySell.Buy,
                LimitPrice = 10.5,
                Volume = 100,
                MQOrderStatus = EnumMQOrderStatus.LimitPriceTraded,
                InsertTime = DateTime.Now
            };
            var order = BririDex.Contracts.Entity.Order.CreateOrder(engineOrder, portfolio);

            var engineTrade = new Ats.Core.Trade
            {
                GUID = Guid.NewGuid().ToString(),
                Price = 10.5,
                Volume = 100,
                TradeBalance = 1050,
                TradeTime = DateTime.Now
            };
            // The trade is built from the order before it is counted; 100 traded of a 100-lot
            // order is a full fill.
            var trade = BririDex.Contracts.Entity.Trade.CreateTrade(engineTrade, order);
            order.AddTrade(trade);

            Console.WriteLine("Order: " + order);
            Console.WriteLine("Trade: " + trade);
            var phyOrder = order.CreatePhyOrder();
            Console.WriteLine("Engine order: GUID={0},InvestorID={1},BrokerID={2},Status={3},VolumeTraded={4}",
                phyOrder.GUID, phyOrder.InvestorID, phyOrder.BrokerID, phyOrder.MQOrderStatus, phyOrder.VolumeTraded);
            // TradeBalance is 1050 on a buy, and AccountTests expect a buy to give a negative
            // amount, here −1050.
            Console.WriteLine("Cash amount: " + new TradeCashTransaction { Trade = trade }.GetAmount());
        }
    }
}
