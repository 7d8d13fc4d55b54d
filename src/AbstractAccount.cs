/*
 * Keeps an account's positions in a collection together with a dictionary keyed by InstrumentId,
 * so that each instrument maps to one position. The Positions setter rebuilds the dictionary from
 * a newly assigned collection. AddPosition creates both containers on first use and adds a
 * position only when its instrument is not yet mapped.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace BririDex.Contracts.Entity
{
    public class AbstractAccount : EntityBase
    {
        #region properties

        /// <summary>
        /// 多个账户名称
        /// </summary>
        [Required]
        public string Name { get; set; }

        /// <summary>
        /// 该账户下的所有持仓
        /// </summary>
        public virtual ICollection<Position> Positions
        {
            get
            {
                return positions;
            }
            set
            {
                // Only a different collection instance updates the map. The map is cleared first,
                // so entries from an earlier collection do not remain.
                if (positions != value)
                {
                    positions = value;
                    positionMap?.Clear();
                    if (positions != null)
                    {
                        if (positionMap == null)
                        {
                            positionMap = new Dictionary<string, Position>();
                        }
                        foreach (var pos in positions)
                        {
                            // If the new collection holds two positions with one InstrumentId, the
                            // first is mapped and the second stays only in the collection.
                            if (!positionMap.ContainsKey(pos.InstrumentId))
                            {
                                positionMap.Add(pos.InstrumentId, pos);
                            }
                        }
                    }
                }
            }
        }
        private ICollection<Position> positions;
        /// <summary>
        /// Index of Positions by InstrumentId. Only the setter and AddPosition keep it in step, so
        /// items added straight to the collection are not entered here.
        /// </summary>
        private Dictionary<string, Position> positionMap;

        /// <summary>
        /// 账号是否有效可下单
        /// </summary>
        [Required]
        public bool IsEnabled { get; set; }
        #endregion
      
        #region Methods
        /// <summary>
        /// 无持仓才添加
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public virtual bool AddPosition(Position position)
        {
            if (positions == null)
            {
                positions = new List<Position>();
            }
            if (positionMap == null)
            {
                positionMap = new Dictionary<string, Position>();
            }
            // A second position for an instrument that is already mapped is rejected with false,
            // and both containers stay unchanged.
            if (!positionMap.ContainsKey(position.InstrumentId))
            {
                positionMap.Add(position.InstrumentId, position);
                positions.Add(position);
                return true;
            }
            return false;
        }

        #endregion
    }
}
