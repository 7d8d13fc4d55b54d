/*
 * Checks the account-side entities: one position per instrument on a physical account, a logical
 * account passing positions down, and cash-transaction signs. It also covers channels and their
 * fund-unit strings, freezing funds on stock accounts, futures risk, and rounded net balances.
 * Most tests build objects directly. The trade-cash and channel tests start from Fixtures orders,
 * whose buy of 4 lots at 3.5 gives a balance of 14.
 */
using System;
using System.Collections.Generic;
using Ats.Core;
using BririDex.Contracts.Entity;
using BririDex.Contracts.Entity.Log;
using BririDex.Contracts.Entity.Phy;
using Xunit;

namespace BririDex.Contracts.Tests
{
    public class AccountTests
    {
        [Fact]
        public void AddPosition_KeepsOnePositionPerInstrument()
        {
            var account = new PhyAccount();

            Assert.True(account.AddPosition(new Entity.Position { Id = Guid.NewGuid(), InstrumentId = "IF2612" }));
            // Same instrument with a different Id is refused, so uniqueness is by InstrumentId,
            // not by entity Id.
            Assert.False(account.AddPosition(new Entity.Position { Id = Guid.NewGuid(), InstrumentId = "IF2612" }));
            Assert.Single(account.Positions);
        }

        [Fact]
        public void PositionsSetter_MapsTheAssignedPositions()
        {
            var account = new PhyAccount();
            account.Positions = new List<Entity.Position> { new Entity.Position { InstrumentId = "600000.SH" } };

            // Assigning Positions registers its instruments, so a position already in the assigned
            // list is refused.
            Assert.False(account.AddPosition(new Entity.Position { InstrumentId = "600000.SH" }));
            Assert.True(account.AddPosition(new Entity.Position { InstrumentId = "600036.SH" }));

            // A second assignment replaces the mapping, so 600000.SH, no longer listed, is
            // accepted again below.
            account.Positions = new List<Entity.Position> { new Entity.Position { InstrumentId = "600036.SH" } };

            Assert.True(account.AddPosition(new Entity.Position { InstrumentId = "600000.SH" }));
        }

        [Fact]
        public void LogAccountAddPosition_HandsThePositionToItsPhyAccount()
        {
            var account = new LogAccount { PhyAccount = new PhyAccount() };
            var position = new Entity.Position { InstrumentId = "600000.SH" };

            Assert.True(account.AddPosition(position));
            Assert.Contains(position, account.PhyAccount.Positions);
        }

        [Fact]
        public void NewLogAccount_HasItsControlSwitchedOff()
        {
            var account = new LogAccount();

            Assert.NotNull(account.AccountControl);
            // The control object exists from construction but starts switched off.
            Assert.False(account.AccountControl.EnableControl);
        }

        [Fact]
        public void CashTransaction_InvestAddsAndDisinvestSubtracts()
        {
            var invest = new CashTransaction { Direction = CashTransferDirection.Invest, Amount = 100m };
            var disinvest = new CashTransaction { Direction = CashTransferDirection.Disinvest, Amount = 100m };

            Assert.Equal(100m, invest.GetAmount());
            Assert.Equal(-100m, disinvest.GetAmount());
        }

        [Fact]
        public void TradeCashTransaction_BuyCostsAndSellYieldsForTheOrdersAccountAndUser()
        {
            var order = Fixtures.Order();
            var cash = new TradeCashTransaction { Trade = Fixtures.Trade(order, 4) };

            // The Fixtures buy of 4 lots at 3.5 has TradeBalance 14, given as −14 because buying
            // spends cash.
            Assert.Equal(-14m, cash.GetAmount());
            Assert.Same(order.OrderData.LogAccount, cash.GetLogAccount());
            Assert.Same(order.OrderData.User, cash.GetUser());

            // The sign is read from the order when GetAmount is called, so flipping the order to
            // Sell after building the transaction turns the amount to +14.
            order.OrderData.BuyOrSell = EnumBuySell.Sell;

            Assert.Equal(14m, cash.GetAmount());
        }

        [Fact]
        public void Channel_ComesFromTheAccountInfoAndIsFoundByMarket()
        {
            var info = new AccountInfo { AccountID = "INV01", BrokerID = "BRK", FundAccount = "F100", CombineNo = "C1" };
            var channel = new Channel(info);
            var phyAccount = new PhyAccount { SecurityAccounts = new List<SecurityAccount> { new StockAccount { Channel = channel } } };
            var order = Fixtures.Order();
            // The PhyAccount is swapped after the order exists, and the later check on
            // OrderData.Channel shows the channel is looked up through this chain when read.
            order.OrderData.Portfolio.LogAccount.PhyAccount = phyAccount;

            // FundUnit joins AccountID, BrokerID, FundAccount and CombineNo with '#'.
            Assert.Equal("INV01#BRK#F100#C1", channel.FundUnit);
            // A channel built from an AccountInfo hands back that same instance.
            Assert.Same(info, channel.ToAccountInfo());
            Assert.Same(channel, phyAccount.GetChannel(EnumMarket.Stock));
            // No futures account is listed, so the futures lookup gives null instead of throwing.
            Assert.Null(phyAccount.GetChannel(EnumMarket.Future));
            Assert.Equal(EnumMarket.Stock, phyAccount.GetSecurityAccount(EnumMarket.Stock).MarketType);
            Assert.Same(channel, order.OrderData.Channel);
        }

        [Fact]
        public void Channel_FundUnitDropsEmptyPartsAndToAccountInfoIsBuiltFromTheFields()
        {
            var channel = new Channel { InvestorId = "A", BrokerId = "B", FundAccount = "", CombineNo = "C", ChannelId = "CH" };

            var info = channel.ToAccountInfo();

            // The empty FundAccount is left out, giving three parts instead of four.
            Assert.Equal("A#B#C", channel.FundUnit);
            Assert.Equal("A", info.AccountID);
            // With no AccountInfo held, one is built, and InvestorId fills both AccountID and
            // LogicAccount.
            Assert.Equal("A", info.LogicAccount);
            Assert.Equal("CH", info.ChannelID);
        }

        [Fact]
        public void StockAccount_FreezesAndUnfreezesInvestedFunds()
        {
            var account = new StockAccount();

            account.Invest(1000m);

            Assert.Equal(1000m, account.Available);
            Assert.True(account.Freeze(400m));
            Assert.Equal(600m, account.Available);
            Assert.Equal(400m, account.FrozenMargin);
            // 700 exceeds the 600 still available, so nothing is frozen.
            Assert.False(account.Freeze(700m));
            // Only 400 is frozen, so unfreezing 500 is refused; the full 400 is then released,
            // restoring 1000 available.
            Assert.False(account.Unfreeze(500m));
            Assert.True(account.Unfreeze(400m));
            Assert.Equal(1000m, account.Available);
            Assert.Equal(0m, account.FrozenMargin);
        }

        [Fact]
        public void FutureAccount_KeepsInvestedFundsAndGivesItsRisk()
        {
            var core = new Ats.Core.FutureAccount();
            var account = new Entity.FutureAccount(core) { CurrentMargin = 25000m };

            // With no Balance set, the expected risk is 0.
            Assert.Equal(0m, account.Risk);

            account.Invest(500m);
            account.Balance = 100000m;

            Assert.Equal(500m, account.Available);
            // 0.25 is CurrentMargin 25000 divided by Balance 100000; Available counts only the 500
            // invested, not the Balance.
            Assert.Equal(0.25m, account.Risk);
            // The wrapped engine account comes back as the same instance.
            Assert.Same(core, account.GetCoreFutureAccount());
        }

        [Fact]
        public void OtherAccountKinds_DeclineFreezeAndUnfreeze()
        {
            // Only StockAccount supports freezing; each of these three kinds must throw, with any
            // exception type accepted.
            foreach (SecurityAccount account in new SecurityAccount[] { new Entity.FutureAccount(), new StockOptionAccount(), new FutureOptionAccount() })
            {
                Assert.ThrowsAny<Exception>(() => account.Freeze(1m));
                Assert.ThrowsAny<Exception>(() => account.Unfreeze(1m));
            }
        }

        [Fact]
        public void LogAccountTradeBalance_GivesTheRoundedNetFigures()
        {
            var balance = new LogAccountTradeBalance(1000.126, 400, 300, 500.5);

            // The expected values are 1000.126 − 400 = 600.126 rounded to 600.13, 300 − 500.5 =
            // −200.5, and 600.126 − 200.5 = 399.626 rounded to 399.63.
            Assert.Equal(600.13, balance.StockNetBalance);
            Assert.Equal(-200.5, balance.FutureNetBalance);
            Assert.Equal(399.63, balance.NetTradeBalance);
        }
    }
}
