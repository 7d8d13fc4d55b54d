/*
 * Stores a trade fill as an entity and converts between it and Ats.Core.Trade. CreateTrade and
 * Copy take price, balance, time and volume from a core trade and keep that core object, which
 * ToTrade later returns. If no core object is held, ToTrade builds one from the entity.
 * Instrument, direction, flags and channel details are not stored on the trade; they are read
 * through Order.OrderData each time they are asked for.
 */
using Ats.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Text;

namespace BririDex.Contracts.Entity
{
    /// <summary>
    /// 成交记录
    /// </summary>
    public class Trade : EntityBase
    {
        private string tradeId;

        [NotMapped]
        public string TradeId
        {
            get
            {
                // Id is turned into a string only on first read, so a later change of Id does not
                // alter TradeId.
                if (this.tradeId == null)
                {
                    tradeId = Id.ToString();
                }
                return tradeId;
            }
        }

        /// <summary>
        /// Core counterpart, set by CreateTrade or Copy or built on the first ToTrade call, and
        /// returned by ToTrade as it is from then on.
        /// </summary>
        private Ats.Core.Trade trade;

        public bool IsVirtual { get; set; }

        [NotMapped]
        public bool IsBackedup { get; set; }



        /// <summary>
        /// 虚拟Order对象，包含全部下单信息
        /// </summary>
        public virtual Order Order { get; set; }

        /// <summary>
        /// 商品类型
        /// </summary>
        public EnumMarket InstrumentType
        {
            get
            {
                // Each of these derived properties needs Order and its OrderData to be set,
                // otherwise reading it throws NullReferenceException.
                return this.Order.OrderData.InstrumentType;
            }
        }
        public Guid UserId
        {
            get
            {
                return this.Order.OrderData.User.Id;
            }
        }
        public string ExchangeId
        {
            get
            {
                return this.Order.OrderData.ExchangeId;
            }
        }
        public string InstrumentId
        {
            get
            {
                return this.Order.OrderData.InstrumentId;
            }
        }
        public EnumBuySell Direction
        {
            get
            {
                return this.Order.OrderData.BuyOrSell;
            }
        }
        public EnumOpenClose OpenOrClose
        {
            get
            {
                return this.Order.OrderData.OpenOrClose;
            }
        }
        public EnumHedgeFlag HedgeFlag
        {
            get
            {
                return this.Order.OrderData.HedgeFlag;
            }
        }
        public Channel Channel
        {
            get
            {
                return this.Order.OrderData.Channel;
            }
        }
        public string BrokerId
        {
            get
            {
                // BrokerId and InvestorId go one step further through Channel, so they also need a
                // non-null Channel.
                return Channel.BrokerId;
            }
        }
        public string InvestorId
        {
            get
            {
                return Channel.InvestorId;
            }
        }
        public Decimal Price { get; set; }
        public int Volume { get; set; }
        public DateTime TradeTime { get; set; }
        public Decimal TradeBalance { get; set; }

        public override string ToString()
        {
            StringBuilder strb = new StringBuilder();
            
            strb.AppendFormat("InstrumentId={0},", this.Order.OrderData.InstrumentId);

            strb.AppendFormat("InstrumentType={0},", this.Order.OrderData.InstrumentType);
            strb.AppendFormat("ExchangeId={0},", this.Order.OrderData.ExchangeId);
            strb.AppendFormat("BuyOrSell={0},", this.Order.OrderData.BuyOrSell);
            strb.AppendFormat("OpenOrClose={0},", this.Order.OrderData.OpenOrClose);
            // Only Volume is formatted with the invariant culture; Price, TradeTime and
            // TradeBalance follow the current culture through AppendFormat.
            strb.AppendFormat("Volume={0},", this.Volume.ToString(CultureInfo.InvariantCulture));
            strb.AppendFormat("Price={0},", this.Price);
            strb.AppendFormat("TradeTime={0},", this.TradeTime);
            strb.AppendFormat("TradeBalance={0},", this.TradeBalance);
            // Channel may be null here, in which case FundUnit and InvestorId are left out; every
            // field, including the last, ends with a comma.
            if (this.Order.OrderData.Channel != null)
            {
                strb.AppendFormat("FundUnit={0},", this.Order.OrderData.Channel.FundUnit);
                strb.AppendFormat("InvestorId={0},", this.Order.OrderData.Channel.InvestorId);
            }
            strb.AppendFormat("OrderSysId={0},", this.Order.OrderSysId);
            strb.AppendFormat("OrderId={0},", this.Order.OrderId);
            strb.AppendFormat("HedgeFlag={0},", this.Order.OrderData.HedgeFlag);

            return strb.ToString();
        }

        /// <summary>
        /// new Guid throws FormatException when trade.GUID is not a Guid string, and
        /// Convert.ToDecimal throws OverflowException for NaN, infinity or values beyond decimal
        /// range. Keeping the core trade makes ToTrade return that same instance.
        /// </summary>
        public static Trade CreateTrade(Ats.Core.Trade trade, Order order)
        {
            return new Trade
            {
                trade = trade,
                Order = order,
                Id = new Guid(trade.GUID),
                Price = Convert.ToDecimal(trade.Price),
                TradeBalance = Convert.ToDecimal(trade.TradeBalance),
                TradeTime = trade.TradeTime,
                Volume = trade.Volume
            };
        }

        public void Copy(Ats.Core.Trade coreTrade)
        {
            // Replaces the held core trade and refreshes the four values, while Id and Order are
            // kept.
            trade = coreTrade;

            Price = Convert.ToDecimal(coreTrade.Price);
            TradeBalance = Convert.ToDecimal(coreTrade.TradeBalance);
            TradeTime = coreTrade.TradeTime;
            Volume = coreTrade.Volume;
        }

        public Ats.Core.Trade ToTrade()
        {
            // Once a core trade is held, later changes to Price, Volume or TradeTime do not reach
            // the returned object. Building one also needs Order and Channel to be set.
            if (trade == null)
            {
                // Decimal values are turned back into double and may lose precision. FundUnit is
                // filled from Channel.FundUnit.
                trade = new Ats.Core.Trade()
                {
                    GUID = Id.ToString(),
                    OrderGUID = Order.OrderId,
                    Price = Convert.ToDouble(Price),
                    Direction = Direction,
                    BrokerID = BrokerId,
                    ExchangeID = ExchangeId,
                    HedgeFlag = HedgeFlag,
                    InstrumentID = InstrumentId,
                    InstrumentType = InstrumentType,
                    InvestorID = InvestorId,
                    OpenOrClose = OpenOrClose,
                    TradeBalance = Convert.ToDouble(TradeBalance),
                    TradeTime = TradeTime,
                    FundUnit = Channel.FundUnit,
                    Volume = Volume
                };
            }
            return trade;
        }
    }
}
