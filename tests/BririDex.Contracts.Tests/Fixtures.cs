/*
 * Supplies a shared account chain and engine orders and trades for the tests. Order passes a new
 * engine order and a new portfolio to CreateOrder, so each call gets its own user, accounts and
 * channel. INV01, BRK, F100 and trader1 are the values the tests expect back from channels, trade
 * fields and order users.
 */
using System;
using System.Collections.Generic;
using Ats.Core;
using BririDex.Contracts.Entity;
using BririDex.Contracts.Entity.Log;
using BririDex.Contracts.Entity.Phy;

namespace BririDex.Contracts.Tests
{
    /// <summary>
    /// Builds the objects a trading service joins: a user on a logical account with a portfolio,
    /// whose physical account has a stock account with its channel, and engine orders and trades.
    /// </summary>
    internal static class Fixtures
    {
        public static Portfolio Portfolio()
        {
            var stock = new StockAccount
            {
                Channel = new Channel(new AccountInfo { AccountID = "INV01", BrokerID = "BRK", FundAccount = "F100" })
            };
            var account = new LogAccount
            {
                Users = new List<User> { new User { Id = Guid.NewGuid(), UserName = "trader1" } },
                PhyAccount = new PhyAccount { SecurityAccounts = new List<SecurityAccount> { stock } }
            };
            return new Portfolio { LogAccount = account };
        }

        public static Ats.Core.Order EngineOrder(EnumMQOrderStatus status = EnumMQOrderStatus.Submitted)
        {
            // UserID matches the UserName set in Portfolio, since CreateOrder refuses a user the
            // account lacks. Volume 10 is the size that OrderTests fill with 4 and then 6 lots.
            return new Ats.Core.Order
            {
                GUID = Guid.NewGuid().ToString(),
                UserID = "trader1",
                InstrumentID = "600000.SH",
                ExchangeID = "SSE",
                InstrumentType = EnumMarket.Stock,
                Direction = EnumBuySell.Buy,
                LimitPrice = 10.5,
                Volume = 10,
                MQOrderStatus = status,
                InsertTime = new DateTime(2026, 12, 14, 9, 30, 0)
            };
        }

        public static Entity.Order Order(EnumMQOrderStatus status = EnumMQOrderStatus.Submitted)
        {
            return Entity.Order.CreateOrder(EngineOrder(status), Portfolio());
        }

        /// <summary>
        /// guid lets a test repeat a trade Id. The balance is volume times price, so 4 lots at the
        /// default 3.5 give 14.
        /// </summary>
        public static Entity.Trade Trade(Entity.Order order, int volume, double price = 3.5, string guid = null)
        {
            var engineTrade = new Ats.Core.Trade
            {
                GUID = guid ?? Guid.NewGuid().ToString(),
                Price = price,
                Volume = volume,
                TradeBalance = volume * price,
                TradeTime = new DateTime(2026, 12, 14, 9, 31, 0)
            };
            return Entity.Trade.CreateTrade(engineTrade, order);
        }
    }
}
