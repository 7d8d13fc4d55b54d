/*
 * Checks algorithmic orders: a parent order's average fill price and its children, the status a
 * group order derives from its root orders, and the queue of uncompleted orders ordered by insert
 * time. Parent builds a 10-lot parent order that shares the OrderData of a Fixtures order, so
 * instrument, user and account come from there.
 */
using System;
using System.Collections.Generic;
using Ats.Core;
using BririDex.Contracts.Entity;
using Xunit;

namespace BririDex.Contracts.Tests
{
    public class AlgoOrderTests
    {
        private static ParentOrder Parent(EnumMQOrderStatus status = EnumMQOrderStatus.Unrequited)
        {
            return new ParentOrder { Id = Guid.NewGuid(), Status = status, Volume = 10, OrderData = Fixtures.Order().OrderData };
        }

        [Fact]
        public void ParentOrder_SplitsIntoChildrenAndGivesItsAveragePrice()
        {
            var parent = Parent();
            // With nothing traded, the expected average is 0.
            Assert.Equal(0m, parent.AvgTradePrice);
            parent.BalanceTraded = 1050m;
            parent.VolumeTraded = 100;

            // 5 lots at 3.2 at AnyPrice. The new child is expected to start as Submitted and share
            // the parent's OrderData instance.
            var child = ChildOrder.CreateChildOrder(parent, 5, 3.2m, EnumOrderPriceType.AnyPrice);
            parent.AddChild(child);

            // 1050 / 100 = 10.5.
            Assert.Equal(10.5m, parent.AvgTradePrice);
            Assert.Same(parent, child.Parent);
            Assert.Same(parent.OrderData, child.OrderData);
            Assert.Equal(EnumMQOrderStatus.Submitted, child.Status);
            Assert.Equal(new[] { child }, parent.ChildOrders);
            // ToString opens with the class name, a non-final marker with the status, the Id and
            // the total volume.
            Assert.StartsWith("ChildOrder:非终态[Submitted]ID=[" + child.Id + "]总量=5,", child.ToString());
        }

        [Fact]
        public void AvgTradePrice_DividesIndexFuturesBy300()
        {
            var parent = Parent();
            parent.OrderData.InstrumentId = "IF2612";
            parent.OrderData.InstrumentType = EnumMarket.Future;
            parent.BalanceTraded = 1200000m;
            parent.VolumeTraded = 1;

            // 1200000 / 1 lot / 300 = 4000: for IF2612 the traded balance is also divided by 300
            // per lot.
            Assert.Equal(4000m, parent.AvgTradePrice);
        }

        /// <summary>
        /// All Filled gives Filled, and Filled with Submitted gives PartFilled. All Submitted gives
        /// Sending. Cancelled with Error gives Error whether or not the group is canceled, while a
        /// canceled group with Submitted and Error gives Cancel.
        /// </summary>
        [Theory]
        [InlineData(false, EnumMQOrderStatus.Filled, EnumMQOrderStatus.Filled, EnumMQOrderStatus.Filled)]
        [InlineData(false, EnumMQOrderStatus.Filled, EnumMQOrderStatus.Submitted, EnumMQOrderStatus.PartFilled)]
        [InlineData(false, EnumMQOrderStatus.Submitted, EnumMQOrderStatus.Submitted, EnumMQOrderStatus.Sending)]
        [InlineData(false, EnumMQOrderStatus.Cancelled, EnumMQOrderStatus.Error, EnumMQOrderStatus.Error)]
        [InlineData(true, EnumMQOrderStatus.Cancelled, EnumMQOrderStatus.Error, EnumMQOrderStatus.Error)]
        [InlineData(true, EnumMQOrderStatus.Submitted, EnumMQOrderStatus.Error, EnumMQOrderStatus.Cancel)]
        public void GroupOrder_TakesItsStatusFromItsRootOrders(bool canceled, EnumMQOrderStatus first,
            EnumMQOrderStatus second, EnumMQOrderStatus expected)
        {
            var group = new GroupOrder { IsCanceled = canceled };

            group.AddRootOrder(Parent(first));
            group.AddRootOrder(Parent(second));

            Assert.Equal(expected, group.OrderStatus);
        }

        [Fact]
        public void Queue_GivesTheOldestUncompletedOrderFirst()
        {
            var t = new DateTime(2026, 12, 14, 9, 30, 0);
            var oldest = new Entity.Order { Id = Guid.NewGuid(), InsertTime = t, Status = EnumMQOrderStatus.Cancelled };
            var middle = new Entity.Order { Id = Guid.NewGuid(), InsertTime = t.AddMinutes(1) };
            var newest = new Entity.Order { Id = Guid.NewGuid(), InsertTime = t.AddMinutes(2) };
            // Orders are passed newest first, so the checks below rely on the queue ordering by
            // InsertTime.
            var queue = new UncompletedOrderQueue(new List<Entity.Order> { newest, oldest, middle });

            Assert.Same(oldest, queue.Peek());
            Assert.Same(middle, queue.Dequeue());
            Assert.Same(middle, queue.Peek());

            queue.Clear();

            Assert.True(queue.IsEmpty);
            // Dequeue on an empty queue gives null instead of throwing.
            Assert.Null(queue.Dequeue());
        }

        [Fact]
        public void Queue_RemovesAnOrderAndAppendsOnEnqueue()
        {
            var t = new DateTime(2026, 12, 14, 9, 30, 0);
            var orders = new List<Entity.Order>();
            for (var i = 0; i < 3; i++)
                orders.Add(new Entity.Order { Id = Guid.NewGuid(), InsertTime = t.AddMinutes(i) });
            var queue = new UncompletedOrderQueue(orders);

            // A fresh Order carrying only orders[2]'s Id removes it, so removal matches by Id.
            queue.Remove(new Entity.Order { Id = orders[2].Id });
            queue.Remove(orders[0]);

            Assert.Same(orders[1], queue.Peek());

            // orders[0] is put back and orders[1] removed, leaving orders[0] as the only entry and
            // so the head.
            queue.Enqueue(orders[0]);
            queue.Remove(orders[1]);

            Assert.Same(orders[0], queue.Peek());
        }
    }
}
