/*
 * Checks the entity order and trade: building them from engine objects, rebuilding the engine
 * order from the entity, counting fills once per trade Id, completion, and the volume figures in
 * each state. It also covers turning trades back into engine trades. Orders come from Fixtures as
 * a 10-lot buy of 600000.SH at 10.5 for trader1, routed through channel INV01#BRK#F100, and
 * Fixtures trades default to 3.5 per lot.
 */
using System;
using System.Collections.Generic;
using Ats.Core;
using BririDex.Contracts.Exceptions;
using Xunit;

namespace BririDex.Contracts.Tests
{
    public class OrderTests
    {
        [Fact]
        public void CreateOrder_TakesTheEngineOrderForAUserOfTheAccount()
        {
            var portfolio = Fixtures.Portfolio();
            var engineOrder = Fixtures.EngineOrder();

            var order = Entity.Order.CreateOrder(engineOrder, portfolio);

            // The entity Id is the engine GUID parsed as a Guid, and the double limit price
            // becomes the decimal Price 10.5.
            Assert.Equal(new Guid(engineOrder.GUID), order.Id);
            Assert.Equal("trader1", order.OrderData.User.UserName);
            Assert.Equal(10.5m, order.Price);
            Assert.Equal(EnumMQOrderStatus.Submitted, order.Status);
            Assert.Same(portfolio.LogAccount, order.OrderData.LogAccount);
        }

        [Theory]
        [InlineData("nobody")]
        [InlineData(null)]
        public void CreateOrder_RefusesAnUnknownOrMissingUser(string userId)
        {
            var engineOrder = Fixtures.EngineOrder();
            engineOrder.UserID = userId;

            // A null user id and an unknown one both end in BusinessException, not another
            // exception type.
            Assert.Throws<BusinessException>(() => Entity.Order.CreateOrder(engineOrder, Fixtures.Portfolio()));
        }

        [Fact]
        public void CreatePhyOrderAndToString_CarryTheOrderAndItsChannel()
        {
            var order = Fixtures.Order();

            var phyOrder = order.CreatePhyOrder();
            var text = order.ToString();

            Assert.Equal(order.OrderId, phyOrder.GUID);
            Assert.Equal("trader1", phyOrder.UserID);
            // InvestorID and BrokerID come from the account's stock channel; the engine order had
            // none set.
            Assert.Equal("INV01", phyOrder.InvestorID);
            Assert.Equal("BRK", phyOrder.BrokerID);
            Assert.Equal(10.5, phyOrder.LimitPrice);
            Assert.Equal(10, phyOrder.Volume);
            Assert.Contains("InstrumentId=600000.SH,", text);
            // No CombineNo was given, so the fund unit has three parts.
            Assert.Contains("FundUnit=INV01#BRK#F100,", text);
            Assert.Contains("OrderId=" + order.OrderId + ",", text);
        }

        [Fact]
        public void AddTrade_CountsARepeatedTradeOnceAndCompletesTheOrder()
        {
            var order = Fixtures.Order(EnumMQOrderStatus.LimitPriceTraded);
            var first = Fixtures.Trade(order, 4);

            order.AddTrade(first);
            // This trade has the same GUID as the first, so it is counted once.
            order.AddTrade(Fixtures.Trade(order, 4, guid: first.Id.ToString()));

            Assert.True(order.HasTrade(first.Id));
            Assert.Single(order.Trades);
            // Reassigning Trades with the same trades keeps the computed total at 4, so they are
            // not counted twice.
            order.Trades = new List<Entity.Trade>(order.Trades);
            Assert.Equal(4, order.ComputedVolumeTraded);
            Assert.Equal(4, order.VolumeTraded);
            // 4 lots at 3.5 = 14.
            Assert.Equal(14m, order.BalanceTraded);
            // With 4 of 10 lots traded, the status stays as given and the order is not yet marked
            // as synced.
            Assert.Equal(EnumMQOrderStatus.LimitPriceTraded, order.Status);
            Assert.False(order.IsSyncedFromBroker);

            order.AddTrade(Fixtures.Trade(order, 6));

            // 4 + 6 = 10, the full order volume, which moves the status to AllTraded and completes
            // the order.
            Assert.Equal(EnumMQOrderStatus.AllTraded, order.Status);
            Assert.True(order.IsCompleted);
            Assert.True(order.IsSyncedFromBroker);
        }

        [Fact]
        public void AddTrade_RefusesATradeOnACancelledOrder()
        {
            var order = Fixtures.Order(EnumMQOrderStatus.Cancelled);

            // A fill on a cancelled order is refused and leaves the counted volume at 0.
            Assert.Throws<BusinessException>(() => order.AddTrade(Fixtures.Trade(order, 1)));
            Assert.Equal(0, order.ComputedVolumeTraded);
        }

        [Fact]
        public void TradesSetter_MapsTheTradesSoTheyAreNotCountedAgain()
        {
            var order = Fixtures.Order(EnumMQOrderStatus.LimitPriceTraded);
            var trade = Fixtures.Trade(order, 4);

            // Assigning the list registers the trade's Id without adding its volume, so the
            // AddTrade below is ignored and VolumeTraded stays 0.
            order.Trades = new List<Entity.Trade> { trade };
            order.AddTrade(trade);

            Assert.True(order.HasTrade(trade.Id));
            Assert.Equal(0, order.VolumeTraded);
        }

        [Fact]
        public void Volumes_BeforeAndAfterCompletion()
        {
            var order = Fixtures.Order(EnumMQOrderStatus.AllTraded);
            // VolumeTraded is set directly to 4 of the 10 lots.
            order.VolumeTraded = 4;

            // A broker-reported AllTraded alone does not complete the order.
            Assert.False(order.IsCompleted);
            // While the order is open, pending is 10 − 4 = 6, the full 10 counts as submitted,
            // nothing is available back, and 6 are left.
            Assert.Equal(new[] { 6, 10, 0, 6 },
                new[] { order.VolumePending, order.VolumeSubmit, order.VolumeAvailable, order.VolumeLeft });

            order.Status = EnumMQOrderStatus.Cancelled;

            Assert.True(order.IsCompleted);
            // Once cancelled, nothing is pending and submitted shrinks to the 4 traded. The 6
            // untraded lots become available, and 6 are still left.
            Assert.Equal(new[] { 0, 4, 6, 6 },
                new[] { order.VolumePending, order.VolumeSubmit, order.VolumeAvailable, order.VolumeLeft });
        }

        [Fact]
        public void CreateTrade_TakesTheEngineTradeAndReadsTheOrder()
        {
            var order = Fixtures.Order();
            var engineTrade = new Ats.Core.Trade { GUID = Guid.NewGuid().ToString(), Price = 10.5, Volume = 3, TradeBalance = 31.5 };

            var trade = Entity.Trade.CreateTrade(engineTrade, order);

            Assert.Equal(new Guid(engineTrade.GUID), trade.Id);
            // TradeBalance becomes decimal. Instrument and direction come from the order, and
            // investor and broker come from its channel.
            Assert.Equal(31.5m, trade.TradeBalance);
            Assert.Equal("600000.SH", trade.InstrumentId);
            Assert.Equal(EnumBuySell.Buy, trade.Direction);
            Assert.Equal("INV01", trade.InvestorId);
            Assert.Equal("BRK", trade.BrokerId);
            // A trade made from an engine trade returns that same object from ToTrade.
            Assert.Same(engineTrade, trade.ToTrade());
            Assert.Contains("Volume=3,", trade.ToString());
            Assert.Contains("FundUnit=INV01#BRK#F100,", trade.ToString());
        }

        [Fact]
        public void ToTrade_BuildsAnEngineTradeFromTheEntity()
        {
            var order = Fixtures.Order();
            var trade = new Entity.Trade { Id = Guid.NewGuid(), Order = order, Price = 2.5m, Volume = 2, TradeBalance = 5m };

            // This trade holds no engine trade, so ToTrade builds one from the entity, its order
            // and the order's channel.
            var engineTrade = trade.ToTrade();

            Assert.Equal(trade.Id.ToString(), engineTrade.GUID);
            Assert.Equal(order.OrderId, engineTrade.OrderGUID);
            Assert.Equal(2.5, engineTrade.Price);
            Assert.Equal("INV01", engineTrade.InvestorID);
            Assert.Equal("INV01#BRK#F100", engineTrade.FundUnit);
        }

        [Fact]
        public void Copy_RefreshesTheFillAndTheHeldEngineTrade()
        {
            var order = Fixtures.Order();
            var trade = Fixtures.Trade(order, 4);
            var id = trade.Id;
            var update = new Ats.Core.Trade { GUID = Guid.NewGuid().ToString(), Price = 4, Volume = 5, TradeBalance = 20 };

            trade.Copy(update);

            // Copy takes volume and balance from the update but keeps the Id, even though the
            // update has another GUID; ToTrade then hands out the update.
            Assert.Equal(id, trade.Id);
            Assert.Equal(5, trade.Volume);
            Assert.Equal(20m, trade.TradeBalance);
            Assert.Same(update, trade.ToTrade());
        }
    }
}
