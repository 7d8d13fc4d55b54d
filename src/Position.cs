/*
 * Persisted position entity and the per-trade detail rows under it. A Position can be built from
 * an Ats.Core.Position and turned back into a new one, converting price and cost between the core
 * numeric types and decimal. Volume and EnableVolume make that round trip but are NotMapped, so
 * Entity Framework neither stores nor loads them. Details holds the lots; each PositionDetail
 * points back to its Position and optionally to a Portfolio, and records open time, trade id,
 * volume and open price.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Ats.Core;
using BririDex.Contracts.Entity.Log;
using BririDex.Contracts.Entity.Phy;

namespace BririDex.Contracts.Entity
{
    public class Position : EntityBase
    {
        /// <summary>
        /// 持仓详细放入外部存储（行情）  
        /// </summary>
        private IList<PositionDetail> details;
        /// <summary>
        /// The backing fields follow the persisted properties below; Details is backed by
        /// positionDetails, not by the details list above.
        /// </summary>
        private Contracts.Entity.Log.LogAccount logAccount;
        private Contracts.Entity.Phy.PhyAccount phyAccount;
        private DateTime openTime;
        private ICollection<PositionDetail> positionDetails;
        private string instrumentId;
        private int volume;

        private int enableVolume;

        private decimal positionCost;
        private decimal price;

        /// <summary>
        /// Creates the Details collection as a List on the first add, so a position from either
        /// constructor can take lots. It does not check for duplicates or change Volume.
        /// </summary>
        public void AddDetail(PositionDetail positionDetail)
        {
            if (Details == null)
            {
                Details = new List<PositionDetail>();
            }
            Details.Add(positionDetail);
        }

        /// <summary>
        /// 指定账号
        /// </summary>
        public virtual LogAccount LogAccount
        {
            get { return logAccount; }
            set { logAccount = value; }
        }

        public virtual PhyAccount PhyAccount
        {
            get { return phyAccount; }
            set { phyAccount = value; }
        }

        /// <summary>
        /// 首次开仓时间
        /// </summary>
        [Required]
        public DateTime OpenTime
        {
            get { return openTime; }
            set { openTime = value; }
        }

        public virtual ICollection<PositionDetail> Details
        {
            get { return positionDetails; }
            set { positionDetails = value; }
        }

        [Required]
        public string InstrumentId
        {
            get { return instrumentId; }
            set { instrumentId = value; }
        }

        /// <summary>
        /// NotMapped: Entity Framework does not persist this value, so it only holds what was set
        /// in memory, such as by the wrapping constructor.
        /// </summary>
        [NotMapped]
        public int Volume
        {
            get { return volume; }
            set { volume = value; }
        }

        [NotMapped]
        public int EnableVolume
        {
            get { return enableVolume; }
            set { enableVolume = value; }
        }

        public decimal PositionCost
        {
            get { return positionCost; }
            set { positionCost = value; }
        }

        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        /// <summary>
        /// Copies only quantity, instrument, price and cost. OpenTime, the accounts and Details
        /// stay at their defaults, so OpenTime must be assigned before the entity meets its
        /// Required rule. Convert.ToDecimal throws OverflowException for a floating value outside
        /// decimal range.
        /// </summary>
        public Position(Ats.Core.Position pos)
        {
            this.Volume = pos.Volume;
            this.EnableVolume = pos.EnableVolume;
            this.InstrumentId = pos.InstrumentID;
            this.Price = Convert.ToDecimal(pos.Price);
            this.PositionCost = Convert.ToDecimal(pos.PositionCost);
        }

        public Position()
        {
        }

        /// <summary>
        /// Returns a new Ats.Core.Position on each call. Converting decimal to double can drop
        /// digits beyond about fifteen significant places; a price such as 12.3456 round-trips
        /// unchanged.
        /// </summary>
        public Ats.Core.Position GetPosition()
        {
            return new Ats.Core.Position
            {
                Volume = this.Volume,
                EnableVolume = this.EnableVolume,
                InstrumentID = this.InstrumentId,
                Price = Convert.ToDouble(this.Price),
                PositionCost = Convert.ToDouble(this.PositionCost),
            };
        }
    }

    /// <summary>
    /// 持明细仓实体类
    /// </summary>
    public class PositionDetail : EntityBase
    {
        /// <summary>
        /// 合约
        /// </summary>
        [Required]
        public virtual Position Position { get; set; }

        /// <summary>
        /// 组合
        /// </summary>
        public virtual Portfolio Portfolio { get; set; }

        /// <summary>
        /// 开仓时间
        /// </summary>
        [Required]
        public DateTime OpenTime { get; set; }

        /// <summary>
        /// 成交编号
        /// </summary>
        [Required]
        public Guid TradeId { get; set; }

        /// <summary>
        /// 持仓数量
        /// </summary>
        [Required]
        public int Volume { get; set; }

        /// <summary>
        /// 开仓均价
        /// </summary>
        public decimal OpenPrice { get; set; }
    }
}
