/*
 * Models a trading order whose traded volume, traded balance and status change as fills arrive,
 * and converts it to and from the Ats.Core.Order record. Trades are indexed by Id in a private
 * dictionary that the Trades setter rebuilds and AddTrade extends, so HasTrade and the duplicate
 * check follow whatever collection is current. The Volume properties and IsCompleted are all
 * derived from Volume, VolumeTraded, ComputedVolumeTraded and Status. AlgoOrder and ParentOrder
 * add scheduling fields and child orders, TradeCashTransaction turns a trade into a signed cash
 * amount, and UncompletedOrderQueue returns the oldest order that is not yet complete.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Text;
using Ats.Core;
using BririDex.Contracts.Exceptions;

namespace BririDex.Contracts.Entity
{
    public class Order : EntityBase
    {
        public Order()
        {
            RejectReason = EnumRejectReason.NoError;
            OrderSysId = string.Empty;
        }

        /// <summary>
        /// Holds Id's string form once OrderId is first read; a later change to Id does not change
        /// OrderId.
        /// </summary>
        private string orderId;
        [Required]
        public virtual OrderData OrderData { get; set; }
        public string OrderSysId { get; set; }

        [NotMapped]
        public string OrderId => orderId ?? (orderId = Id.ToString());

        private ICollection<Trade> trades;

        public virtual ICollection<Trade> Trades
        {
            get { return trades; }
            set
            {
                trades = value;
                // The map is cleared before the null check, so assigning null leaves an empty map
                // and HasTrade then returns false for every Id.
                tradeMap?.Clear();
                if (trades != null)
                {
                    if (tradeMap == null)
                        tradeMap = new Dictionary<Guid, Trade>();

                    // Dictionary.Add throws ArgumentException when an Id appears twice in the
                    // assigned collection. Ids mapped by an earlier assignment are cleared first.
                    foreach (Trade trade in trades)
                        tradeMap.Add(trade.Id, trade);
                }
            }
        }
        [Required]
        public EnumMQOrderStatus Status { get; set; }
        [Required]
        public EnumOrderPriceType PriceType { get; set; }
        public EnumOrderTimeForce TimeForce { get; set; }
        [Required]
        public decimal Price { get; set; }
        [Required]
        public int VolumeTraded { get; set; }
        /// <summary>
        /// Sum of the volumes of the distinct trades accepted by AddTrade, kept apart from
        /// VolumeTraded, which can also come straight from the broker record.
        /// </summary>
        public int ComputedVolumeTraded { get; set; }
        [Required]
        public decimal BalanceTraded { get; set; }
        [Required]
        public DateTime InsertTime { get; set; }
        public string StatusMessage { get; set; }
        public EnumRejectReason RejectReason { get; set; }
        [Required]
        public int Volume { get; set; }
        /// <summary>
        /// Example: Volume 10, VolumeTraded 4, still open gives pending 6, submit 10 and available
        /// 0; once cancelled, pending 0, submit 4, available 6 and left 6.
        /// </summary>
        public int VolumePending => IsCompleted ? 0 : Volume - VolumeTraded;
        public int VolumeSubmit => VolumeTraded + VolumePending;
        /// <summary>
        /// This is 0 while the order is open, because VolumeSubmit then equals Volume; it only
        /// turns positive after completion with volume untraded.
        /// </summary>
        public int VolumeAvailable => Volume - VolumeSubmit;
        public int VolumeLeft => Volume - VolumeTraded;


        private Dictionary<Guid, Trade> tradeMap;
        public bool IsSyncedFromBroker { get; set; }

        /// <summary>
        /// Cancelled and Error end the order whatever was filled, while AllTraded counts only after
        /// AddTrade has summed fills equal to Volume; with Volume 10 and status AllTraded, one
        /// 5-lot trade leaves it open and a second 5-lot trade completes it.
        /// </summary>
        public bool IsCompleted
            => (Status == EnumMQOrderStatus.Cancelled || Status == EnumMQOrderStatus.Error)
               || (Status == EnumMQOrderStatus.AllTraded && ComputedVolumeTraded == Volume);

        [NotMapped]
        public Guid SessionId { get; set; }

        /// <summary>
        /// Builds comma-separated Name=value pairs, each ending in a comma; OrderData must be
        /// non-null, while Channel fields are written only when a Channel is present.
        /// </summary>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.AppendFormat("InstrumentType={0},", OrderData.InstrumentType);
            sb.AppendFormat("ExchangeId={0},", OrderData.ExchangeId);
            sb.AppendFormat("BuyOrSell={0},", OrderData.BuyOrSell);
            sb.AppendFormat("OpenOrClose={0},", OrderData.OpenOrClose);
            sb.AppendFormat("Volume={0},", Volume.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sb.AppendFormat("InstrumentId={0},", OrderData.InstrumentId);
            sb.AppendFormat("Price={0},", Price);
            sb.AppendFormat("VolumeLeft={0},", VolumeLeft);
            sb.AppendFormat("VolumeTraded={0},", VolumeTraded);
            sb.AppendFormat("BalanceTraded={0},", BalanceTraded);
            sb.AppendFormat("InsertTime={0},", InsertTime);
            sb.AppendFormat("Status={0},", Status);
            sb.AppendFormat("StatusMessage={0},", StatusMessage);

            if (OrderData.Channel != null)
            {
                sb.AppendFormat("FundUnit={0},", OrderData.Channel.FundUnit);
                sb.AppendFormat("InvestorId={0},", OrderData.Channel.InvestorId);
            }

            sb.AppendFormat("OrderSysId={0},", OrderSysId);
            sb.AppendFormat("OrderId={0},", OrderId);
            sb.AppendFormat("HedgeFlag={0},", OrderData.HedgeFlag);
            return sb.ToString();
        }

        /// <summary>
        /// Needs OrderData.Channel and OrderData.User to be non-null; decimal Price and
        /// BalanceTraded become doubles, and GUID carries OrderId so CreateOrder can parse it back
        /// into the same Id.
        /// </summary>
        public Ats.Core.Order CreatePhyOrder()
        {
            var channel = this.OrderData.Channel;
            return new Ats.Core.Order
            {
                GUID = this.OrderId,
                InstrumentID = this.OrderData.InstrumentId,
                ExchangeID = this.OrderData.ExchangeId,

                Direction = OrderData.BuyOrSell,
                OpenOrClose = OrderData.OpenOrClose,
                HedgeFlag = OrderData.HedgeFlag,
                BalanceTraded = Convert.ToDouble(BalanceTraded),
                InstrumentType = OrderData.InstrumentType,
                UserID = OrderData.User.UserName,
                InvestorID = channel.InvestorId,
                LimitPrice = Convert.ToDouble(Price),
                Volume = Volume,
                MQOrderStatus = Status,
                StatusMsg = StatusMessage,
                BrokerID = channel.BrokerId,
                PriceType = PriceType,
                TimeForce = TimeForce,
                InsertTime = this.InsertTime,
                VolumeTraded = this.VolumeTraded,
                OrderRejectReason = RejectReason
            };
        }

        public bool HasTrade(Guid tradeId)
        {
            // Before any Trades assignment or AddTrade call the map is null, and every Id is
            // reported as absent.
            return tradeMap != null && tradeMap.ContainsKey(tradeId);
        }

        public void AddTrade(Trade trade)
        {
            // This check runs before the duplicate test, so even a repeated trade on a cancelled
            // or errored order throws.
            if (Status == EnumMQOrderStatus.Cancelled || Status == EnumMQOrderStatus.Error)
                throw new BusinessException("Invalid order status");

            // Assigning through the property runs the setter, which also creates tradeMap for the
            // new empty list.
            if (Trades == null)
                Trades = new List<Trade>();

            if (tradeMap == null)
                tradeMap = new Dictionary<Guid, Trade>();

            // A trade Id is counted and kept only once, so neither ComputedVolumeTraded nor Trades
            // grows when the same fill is delivered twice.
            if (!tradeMap.ContainsKey(trade.Id))
            {
                tradeMap.Add(trade.Id, trade);
                ComputedVolumeTraded += trade.Volume;

                // VolumeTraded, BalanceTraded and Status move only while the status is
                // LimitPriceTraded; e.g. Volume 10, VolumeTraded 6, a 4-lot fill at 3.5 gives
                // VolumeTraded 10, BalanceTraded up by 14 and status AllTraded.
                if (Status == EnumMQOrderStatus.LimitPriceTraded)
                {
                    VolumeTraded += trade.Volume;
                    BalanceTraded += trade.Volume * trade.Price;
                    Status = Volume == VolumeTraded
                        ? EnumMQOrderStatus.AllTraded
                        : EnumMQOrderStatus.LimitPriceTraded;
                }
                // Overwritten on every new trade, so it becomes false again after any fill that
                // leaves the order incomplete.
                IsSyncedFromBroker = IsCompleted;
                Trades.Add(trade);
            }
        }

        /// <summary>
        /// Looks the user up by UserName in the portfolio's log account and throws
        /// BusinessException when UserID is null or unmatched. An empty GUID gets a fresh Guid,
        /// while any other string must parse as a Guid. OrderData gets no Channel here, so
        /// CreatePhyOrder needs one assigned first. ComputedVolumeTraded starts at 0 even when
        /// VolumeTraded is not, so an AllTraded result stays incomplete until its trades are added.
        /// </summary>
        public static Order CreateOrder(Ats.Core.Order phyOrder, Portfolio portfolio)
        {
            if (phyOrder.UserID == null)
                throw new BusinessException($"用户{phyOrder.UserID}不存在");

            var user = portfolio.LogAccount.Users.FirstOrDefault(x => x.UserName == phyOrder.UserID);
            if (user == null)
                throw new BusinessException($"用户{phyOrder.UserID}不存在");

            return new Order()
            {
                Id = (phyOrder.GUID == "") ? Guid.NewGuid() : new Guid(phyOrder.GUID),
                PriceType = phyOrder.PriceType,
                BalanceTraded = Convert.ToDecimal(phyOrder.BalanceTraded),
                OrderData = new OrderData
                {
                    Portfolio = portfolio,
                    User = user,
                    BuyOrSell = phyOrder.Direction,
                    OpenOrClose = phyOrder.OpenOrClose,
                    ExchangeId = phyOrder.ExchangeID,
                    HedgeFlag = phyOrder.HedgeFlag,
                    InstrumentId = phyOrder.InstrumentID,
                    InstrumentType = phyOrder.InstrumentType
                },

                InsertTime = phyOrder.InsertTime,
                Price = Convert.ToDecimal(phyOrder.LimitPrice),
                RejectReason = phyOrder.OrderRejectReason,
                Status = phyOrder.MQOrderStatus,
                StatusMessage = phyOrder.StatusMsg,
                TimeForce = phyOrder.TimeForce,
                Volume = phyOrder.Volume,
                VolumeTraded = phyOrder.VolumeTraded
            };
        }
    }

    /// <summary>
    /// Subclasses report the log account, user and signed amount that one cash movement applies to.
    /// </summary>
    public abstract class AbstractTransaction : EntityBase
    {
        [Required]
        public DateTime CreationTime { get; set; }

        protected AbstractTransaction()
        {
        }

        public abstract Log.LogAccount GetLogAccount();
        public abstract User GetUser();
        public abstract decimal GetAmount();
    }

    public abstract class AlgoOrder : Order, IAlgoOrder
    {
        public bool IsSuspended { get; set; }

        public bool IsCanceled { get; set; }

        public DateTime FinishTime { get; set; }

        /// <summary>
        /// Mirrors IsCompleted only; IsCanceled and IsSuspended have no effect on it.
        /// </summary>
        public bool IsFinished => IsCompleted;

        [Required]
        public DateTime StartTime { get; set; }

        [Required]
        public DateTime EndTime { get; set; }

        [Required]
        public DateTime SplitTime { get; set; }

        /// <summary>
        /// Runs after the Order constructor and gives a new algorithmic order the Unrequited
        /// status, AnyPrice and ImmediateComplete, with its time fields set to the current local
        /// time.
        /// </summary>
        protected AlgoOrder()
        {
            InsertTime = DateTime.Now;
            FinishTime = DateTime.Now;
            SplitTime = DateTime.Now;
            PriceType = EnumOrderPriceType.AnyPrice;
            TimeForce = EnumOrderTimeForce.ImmediateComplete;
            Status = EnumMQOrderStatus.Unrequited;
        }
        /// <summary>
        /// Shows the type name, a label chosen by IsFinished, the status, the Id and the volume
        /// breakdown from the derived Volume properties.
        /// </summary>
        public override string ToString()
        {
            var text = GetType().Name + ":";
            if (IsFinished)
                text += "终态";
            else
                text += "非终态";


            text += "[" + Status + "]";
            text += "ID=[" + Id + "]";
            text += "总量=" + Volume;
            text += ",成交=" + VolumeTraded;
            text += ",额度=" + VolumeAvailable;
            text += ",提交=" + VolumeSubmit;
            text += ",挂单=" + VolumePending;
            return text;
        }
    }

    public class TradeCashTransaction : AbstractTransaction
    {
        private Trade trade;

        public virtual Trade Trade
        {
            get { return trade; }
            set { trade = value; }
        }

        /// <summary>
        /// Each of these getters walks Trade to Order to OrderData, so Trade and its Order must be
        /// set.
        /// </summary>
        public override Log.LogAccount GetLogAccount()
        {
            return Trade.Order.OrderData.LogAccount;
        }

        public override User GetUser()
        {
            return Trade.Order.OrderData.User;
        }

        public override decimal GetAmount()
        {
            // Buys are cash outflows: a 1000 TradeBalance returns -1000 for Buy and +1000 for any
            // other side.
            if (Trade.Order.OrderData.BuyOrSell == EnumBuySell.Buy)
            {
                return -Trade.TradeBalance;
            }
            return Trade.TradeBalance;
        }
    }

    public class ParentOrder : AlgoOrder
    {
        public ParentOrder()
        {
            InsertTime = DateTime.Now;
            StartTime = DateTime.Now;
            // Both times start one day before construction.
            LastSplitTime = DateTime.Now.AddDays(-1);
            LastCancelTime = DateTime.Now.AddDays(-1);
        }

        public DateTime LastSplitTime { get; set; }
        public DateTime LastCancelTime { get; set; }
        public bool IfHedge { get; set; }

        public decimal AvgTradePrice
        {
            get
            {
                // Futures whose instrument id contains "IF" are divided additionally by 300. The
                // price is 0 while VolumeTraded is 0, and the result is rounded to 3 decimals.
                if (VolumeTraded == 0) return 0;
                if ((OrderData.InstrumentId.Contains("IF")) && (OrderData.InstrumentType == EnumMarket.Future))
                {
                    // Example: BalanceTraded 900000 over 2 lots of an IF future gives 900000 / 2 /
                    // 300 = 1500; the match on "IF" is case-sensitive.
                    return Math.Round(BalanceTraded / VolumeTraded / 300, 3);
                }
                // Example: BalanceTraded 1000 over 3 lots gives 333.333.
                return Math.Round(BalanceTraded / VolumeTraded, 3);
            }
        }

        public int SplitInterval { get; set; }
        public int SplitTimeout { get; set; }
        public double MaxOrderVolume { get; set; }
        public double MaxSubmittedOrderVolume { get; set; }

        /// <summary>
        /// Stays null until the first AddChild.
        /// </summary>
        public ICollection<ChildOrder> ChildOrders { get; set; }

        public void AddChild(ChildOrder childOrd)
        {
            // Null children and repeats are added without checks.
            if (ChildOrders == null) ChildOrders = new List<ChildOrder>();

            ChildOrders.Add(childOrd);
        }
    }

    /// <summary>
    /// Keeps an available balance for one market type and leaves freezing rules to subclasses.
    /// </summary>
    public abstract class SecurityAccount : EntityBase
    {
        private decimal available;
        private Channel channel;
        private EnumMarket marketType;

        public abstract bool Freeze(decimal frozenAmount);

        public abstract bool Unfreeze(decimal unfrozenAmount);

        protected SecurityAccount(EnumMarket marketType)
        {
            MarketType = marketType;
        }

        public virtual decimal Available
        {
            get { return available; }
            set { available = value; }
        }

        public virtual Channel Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        public EnumMarket MarketType
        {
            get { return marketType; }
            set { marketType = value; }
        }

        public void Invest(decimal amount)
        {
            // No sign check is made, so a negative amount lowers Available.
            this.Available += amount;
        }
    }

    public class FutureOptionAccount : SecurityAccount
    {
        /// <summary>
        /// Fixes MarketType to FutureOption.
        /// </summary>
        public FutureOptionAccount() : base(EnumMarket.FutureOption)
        {
        }

        public override bool Freeze(decimal frozenAmount)
        {
            throw new NotImplementedException();
        }

        public override bool Unfreeze(decimal unfrozenAmount)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Keeps orders in a list ordered by InsertTime at construction and hands back the earliest one
    /// still open.
    /// </summary>
    public class UncompletedOrderQueue
    {
        private readonly List<Order> list;

        public UncompletedOrderQueue(IEnumerable<Order> orders)
        {
            // OrderBy is stable, so orders with equal InsertTime keep their input order; later
            // Enqueue calls append without re-sorting.
            list = orders.OrderBy(x => x.InsertTime).ToList();
        }

        public bool IsEmpty => list.Count == 0;

        public Order Peek()
        {
            // Throws ArgumentOutOfRangeException on an empty queue and, unlike Dequeue, can return
            // a completed order.
            return list[0];
        }

        /// <summary>
        /// 取队列中第一个没有完成的订单
        /// </summary>
        /// <returns></returns>
        public Order Dequeue()
        {
            // Completed orders at the head are dropped for good, but the first open one stays in
            // the list, so repeated calls return it until it completes or is removed; null comes
            // back once the list is empty.
            while (list.Count > 0)
            {
                var order = list[0];
                if (!order.IsCompleted)
                    return order;

                list.RemoveAt(0);
            }
            return null;
        }

        public void Clear()
        {
            list.Clear();
        }

        /// <summary>
        /// 添加一个未完成的订单
        /// </summary>
        /// <param name="order"></param>
        public void Enqueue(Order order)
        {
            list.Add(order);
        }

        public void Remove(Order order)
        {
            // IndexOf matches by Equals, only the first match is removed, and an absent order is
            // ignored.
            var i = list.IndexOf(order);
            if (i >= 0)
                list.RemoveAt(i);
        }
    }
}
