/*
 * Gathers a set of ParentOrder objects into one group order and derives the group's OrderStatus
 * and FinishTime from them. AddRootOrder appends a parent order under a lock on the list and then
 * recomputes. RefreshStatus can also be called on its own to recount the children. The group's own
 * Status property, which decides IsFinished, is set from outside; RefreshStatus writes only
 * OrderStatus and FinishTime.
 */
using System;
using System.Collections.Generic;
using Ats.Core;
using System.ComponentModel.DataAnnotations;

namespace BririDex.Contracts.Entity
{
    
    /// <summary>
    /// 冲击系统的一级数据集合
    /// </summary>
    public class GroupOrder : IAlgoOrder
    {
        #region Constructor
        public GroupOrder()
        {
            OrderStatus = EnumMQOrderStatus.Pending;
            this.InsertTime = DateTime.Now;
            this.FinishTime = DateTime.Now;
            this.Status = EnumMQOrderStatus.Pending;
        }
        #endregion

        #region 仓位母单集合

        /// <summary>
        /// Public list of child parent orders, which also serves as the lock object in
        /// AddRootOrder.
        /// </summary>
        public IList<ParentOrder> RootOrderLst = new List<ParentOrder>();
        public EnumMQOrderStatus OrderStatus = EnumMQOrderStatus.Pending;
        #endregion

        #region Function

        public void AddRootOrder(ParentOrder parentOrder)
        {
            lock (RootOrderLst)
            {
                RootOrderLst.Add(parentOrder);
                // Recomputing inside the lock means the count sees the new order; RefreshStatus
                // called directly takes no lock.
                RefreshStatus();
            }
        }

        /// <summary>
        /// 刷新母单状态
        /// </summary>
        public void RefreshStatus()
        {

            if (!this.IsFinished)
            {
                int finishedOrderCount = 0; //已经结束的parentorder
                int orderCount = this.RootOrderLst.Count;
                int successfulCount = 0;
                foreach (ParentOrder order in this.RootOrderLst)
                {
                    if (order.IsFinished)
                    {
                        finishedOrderCount++;
                        // FinishTime starts at construction time, so it only moves forward when a
                        // child's finish time is later.
                        if (order.FinishTime > this.FinishTime)
                        {
                            this.FinishTime = order.FinishTime;
                        }
                    }
                    if (order.Status == EnumMQOrderStatus.Filled)
                    {
                        successfulCount++;
                    }
                }

                // With an empty list both counts are 0, so 0 >= 0 sets Filled.
                if (successfulCount >= orderCount)
                { this.OrderStatus = EnumMQOrderStatus.Filled; }
                else
                {
                    // A canceled group becomes Error once every child is finished without all of
                    // them being filled, and Cancel while any child is still running.
                    if (IsCanceled)
                    {
                        if (finishedOrderCount >= orderCount)
                        {
                            this.OrderStatus = EnumMQOrderStatus.Error;
                        }
                        else
                        { this.OrderStatus = EnumMQOrderStatus.Cancel; }
                    }
                    else
                    {
                        if (finishedOrderCount >= orderCount)
                        {
                            this.OrderStatus = EnumMQOrderStatus.Error;
                        }
                        else
                        {
                            // Example: 3 children, 1 filled and 2 finished gives PartFilled; 0
                            // filled and 2 finished gives Sending; 3 finished with 1 filled gives
                            // Error.
                            if (successfulCount > 0)
                            {
                                this.OrderStatus = EnumMQOrderStatus.PartFilled;
                            }
                            else
                            {
                                this.OrderStatus = EnumMQOrderStatus.Sending;
                            }
                        }
                    }
                }
            }
        }

        #endregion
        #region 属性
        public bool IsSuspended
        {
            get;set;
        }
        public bool IsCanceled
        {
            get;set;
        }
  
        public DateTime InsertTime
        {
            get;set;
        }
        public DateTime FinishTime
        {
            get;set;
        }

        public bool IsFinished
        {
            get {
                return EntityHelper.IsCompleted(Status);
            }
        }

        public EnumMQOrderStatus Status
        { 
            get;set;
        }

        public User User
        {
            get;
            private set;
        } 
        #endregion
    }
}
