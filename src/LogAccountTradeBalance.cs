/*
 * Cumulative buy and sell amounts for stock and futures at one moment. Net values are derived on
 * read, and each is rounded to two decimals. For example, a stock buy of 100.456 and a stock sell
 * of 50.1 give a stock net of 50.36.
 */
using System;

namespace BririDex.Contracts.Entity
{
    public class LogAccountTradeBalance : EntityBase
    {

        /// <summary>
        /// Leaves every amount at zero and Time at its default value, not the current time.
        /// </summary>
        public LogAccountTradeBalance()
        {

        }
        /// <summary>
        /// Every argument is optional, so calling this with no arguments zeroes the amounts and
        /// still stamps Time with the current time.
        /// </summary>
        public LogAccountTradeBalance(double stockBuyBalance = 0.0f,
                                      double stockSellBalance = 0.0f,
                                      double futureBuyBalance = 0.0f, 
                                      double futureSellBalance = 0.0f)
        {
            StockBuyBalance = stockBuyBalance;
            StockSellBalance = stockSellBalance;
            FutureBuyBalance = futureBuyBalance;
            FutureSellBalance = futureSellBalance;
            // Local clock time taken when the object is built.
            Time = DateTime.Now;
        }

        /// <summary>
        /// 现货累计买入金额
        /// </summary>
        public double StockBuyBalance { get; set; }

        /// <summary>
        /// 现货累计卖出金额
        /// </summary>
        public double StockSellBalance { get; set; }

        /// <summary>
        /// 期货累计买入金额
        /// </summary>
        public double FutureBuyBalance { get; set; }

        /// <summary>
        /// 期货累计买出金额
        /// </summary>
        public double FutureSellBalance { get;set; }

        /// <summary>
        /// 现货净成交金额
        /// </summary>
        public double StockNetBalance { get { return Math.Round(this.StockBuyBalance - this.StockSellBalance, 2); } } 


        /// <summary>
        /// 期货净成交金额
        /// </summary>
        public double FutureNetBalance { get { return Math.Round(this.FutureBuyBalance - this.FutureSellBalance, 2); } }

      
        /// <summary>
        /// 总净成交金额
        /// </summary>
        public double NetTradeBalance { get { return Math.Round(StockNetBalance + FutureNetBalance, 2); } }

        /// <summary>
        /// 报单事件发生时间
        /// </summary>
        public DateTime Time { get; set; }
    }


}
