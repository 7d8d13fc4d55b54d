/*
 * Static helpers for order state. One method decides whether a status counts as finished. Two
 * overloads detect a new fill by comparing the traded volume of an old and a new snapshot. A
 * code-pattern check picks out GEM board stock identifiers.
 */
using System;
using Ats.Core;

namespace BririDex.Contracts.Entity
{
    public class EntityHelper
    {
        /// <summary>
        /// Canceled and Traded count as completed here; any other status, Trading among them, is
        /// treated as still open.
        /// </summary>
        public static bool IsCompleted(EnumMQOrderStatus orderStatus)
        {
            return orderStatus == EnumMQOrderStatus.Canceled
                               || orderStatus == EnumMQOrderStatus.Traded;
        }

        /// <summary>
        /// Returns true only when traded volume grew from the old snapshot to the new one; both
        /// other branches return false, so the completed-status check leaves the result unchanged.
        /// For example, traded 100 then 300 gives true, and 300 then 300 gives false.
        /// </summary>
        public static bool IsNew(Ats.Core.Order oldOrder, Ats.Core.Order newOrder)
        {
            if (oldOrder.VolumeTraded < newOrder.VolumeTraded)
            {
                return true;
            }
            else if (IsCompleted(oldOrder.MQOrderStatus))
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Same rule for the Order type resolved in this namespace, with completion read from
        /// Status instead of MQOrderStatus.
        /// </summary>
        public static bool IsNew(Order oldOrder, Order newOrder)
        {
            if (oldOrder.VolumeTraded < newOrder.VolumeTraded)
            {
                return true;
            }
            else if (IsCompleted(oldOrder.Status))
            {
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 创业板股票
        /// </summary>
        /// <param name="instrumentId"></param>
        /// <returns></returns>
        public static bool IsGemBoardStock(string instrumentId)
        {
            //格式:******.SZ
            if (instrumentId.Length == 9)
            {
                // The id must be exactly nine characters, with the dot at index 6, an SZ suffix in
                // any case, and a leading 3. For example, "300001.SZ" passes and "000001.SZ" fails
                // on its first digit.
                int point = instrumentId.IndexOf(".");
                if (point == 6 && instrumentId.Substring(point + 1, 2).ToUpper() == "SZ" && instrumentId.Substring(0, 1) == "3")
                {
                    return true;
                }
            }
            return false;

        }
    }
}
