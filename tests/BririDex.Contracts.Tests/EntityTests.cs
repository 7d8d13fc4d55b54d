/*
 * Checks shared entity rules: equality by Id across entity types, which order statuses count as
 * completed, and when an order update counts as new. It also covers recognising Gem-board stock
 * codes, the engine-position round trip, and position details held by both a position and a
 * portfolio.
 */
using System;
using Ats.Core;
using BririDex.Contracts.Entity;
using Xunit;

namespace BririDex.Contracts.Tests
{
    public class EntityTests
    {
        [Fact]
        public void Entities_AreEqualByIdWhateverTheirType()
        {
            var id = Guid.NewGuid();

            // A User and a Portfolio with the same Id are equal and hash alike, so they collide as
            // keys in hashed collections.
            Assert.True(new User { Id = id }.Equals((object)new Portfolio { Id = id }));
            Assert.Equal(new User { Id = id }.GetHashCode(), new Portfolio { Id = id }.GetHashCode());
            Assert.False(new User { Id = id }.Equals(new User { Id = Guid.NewGuid() }));
            // Equals(null) gives false instead of throwing.
            Assert.False(new User { Id = id }.Equals(null));
        }

        [Fact]
        public void IsCompleted_CountsCanceledAndTradedButNotTrading()
        {
            Assert.True(EntityHelper.IsCompleted(EnumMQOrderStatus.Canceled));
            Assert.False(EntityHelper.IsCompleted(EnumMQOrderStatus.Trading));
            // Traded counts as completed while Trading does not; Submitted is still open.
            Assert.True(EntityHelper.IsCompleted(EnumMQOrderStatus.Traded));
            Assert.False(EntityHelper.IsCompleted(EnumMQOrderStatus.Submitted));
        }

        [Fact]
        public void IsNew_OnlyWhenTheTradedVolumeGrows()
        {
            var oldEngine = new Ats.Core.Order { VolumeTraded = 2 };
            var oldOrder = new Entity.Order { VolumeTraded = 2, Status = EnumMQOrderStatus.Canceled };

            Assert.True(EntityHelper.IsNew(oldEngine, new Ats.Core.Order { VolumeTraded = 3 }));
            Assert.False(EntityHelper.IsNew(oldEngine, new Ats.Core.Order { VolumeTraded = 2 }));
            // For entity orders the old status does not matter: a Canceled order with more traded
            // volume still counts as new.
            Assert.True(EntityHelper.IsNew(oldOrder, new Entity.Order { VolumeTraded = 3 }));
            Assert.False(EntityHelper.IsNew(oldOrder, new Entity.Order { VolumeTraded = 2 }));
        }

        [Theory]
        [InlineData("300001.SZ", true)]
        [InlineData("300001.sz", true)]
        [InlineData("000001.SZ", false)]
        [InlineData("300001.SH", false)]
        [InlineData("30001.SZ", false)]
        public void IsGemBoardStock_NeedsAShenzhenCodeStartingWith3(string instrumentId, bool expected)
        {
            Assert.Equal(expected, EntityHelper.IsGemBoardStock(instrumentId));
        }

        [Fact]
        public void Position_ComesFromTheEngineAndGoesBack()
        {
            var engine = new Ats.Core.Position { Volume = 300, EnableVolume = 200, InstrumentID = "600000.SH", Price = 10.25, PositionCost = 3075 };

            // GetPosition builds a new engine object instead of returning the one it was made
            // from, and it carries all five values.
            var back = new Entity.Position(engine).GetPosition();

            Assert.NotSame(engine, back);
            Assert.Equal((300, 200, "600000.SH", 10.25, 3075.0),
                (back.Volume, back.EnableVolume, back.InstrumentID, back.Price, back.PositionCost));
        }

        [Fact]
        public void Details_AreAddedToPositionAndPortfolioAndRemovedFromThePortfolio()
        {
            var position = new Entity.Position();
            var portfolio = new Portfolio();
            var detail = new PositionDetail { Id = Guid.NewGuid(), Position = position, Portfolio = portfolio };

            // Removing a detail the portfolio lacks is expected to pass without an exception.
            portfolio.RemoveDetail(detail);
            position.AddDetail(detail);
            portfolio.AddDetail(detail);

            Assert.Contains(detail, position.Details);
            Assert.Contains(detail, portfolio.Details);

            // Removal is checked on the portfolio's list only.
            portfolio.RemoveDetail(detail);

            Assert.Empty(portfolio.Details);
        }
    }
}
