using Ats.Core;
using System;

namespace BririDex.Contracts.Entity
{
    public interface IAlgoOrder
    {
        bool IsSuspended { get; set; }
        bool IsCanceled { get; set; }
        DateTime InsertTime { get; set; }
        DateTime FinishTime { get; set; }
        /// <summary>
        /// Has no setter on the interface, so implementers supply the value themselves.
        /// </summary>
        bool IsFinished { get; }
        /// <summary>
        /// 订单状态，Created, Failed, Sended, SendFailed, Rejected, SendCanceled, Canceled
        /// </summary>
        EnumMQOrderStatus Status { get; set; }
    }
}
