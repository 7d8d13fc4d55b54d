/*
 * A broker connection record for one investor, convertible to and from the trading library's
 * AccountInfo. ToAccountInfo builds its result once and caches it in the same field the converting
 * constructor fills. FundUnit joins the non-empty identifiers into one key. IsConnected is runtime
 * state only and is not stored.
 */
using Ats.Core;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace BririDex.Contracts.Entity
{
    public class Channel : EntityBase
    {
        /// <summary>
        /// Cached AccountInfo returned by ToAccountInfo; it is set here either by the converting
        /// constructor or on the first conversion call.
        /// </summary>
        [NotMapped]
        private AccountInfo accountInfo;

        public Channel() { }
        /// <summary>
        /// Copies the identifiers and password and keeps accinfo itself, so ToAccountInfo later
        /// returns this same object and does not build a new one.
        /// </summary>
        public Channel(AccountInfo accinfo)
        {
            accountInfo = accinfo;
            this.InvestorId = accinfo.AccountID;
            this.CombineNo = accinfo.CombineNo;
            this.BrokerId = accinfo.BrokerID;
            this.ChannelId = accinfo.ChannelID;
            this.FundAccount = accinfo.FundAccount;
            this.Password = accinfo.PassWord;
        }

        public TimeSpan StartTime { get; set; }

        /// <summary>
        /// 接口ID
        /// </summary>
        public string ChannelId { get; set; }

        /// <summary> 
        /// 用户ID
        /// </summary>
        public string InvestorId { get; set; }

        /// <summary>
        /// 期商
        /// </summary>
        public string BrokerId { get; set; }

        public string CombineNo { get; set; }

        /// <summary>
        /// 资金账号
        /// </summary>
        public string FundAccount { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// 获取资金账户的唯一标识符
        /// </summary>
        public string FundUnit
        {
            get
            {
                // Empty or null parts are skipped together with their separator: investor "1001",
                // broker "9999", empty fund account and combine "C1" give "1001#9999#C1".
                return InvestorId + (!string.IsNullOrEmpty(BrokerId) ? "#" + BrokerId : "")
                + (!string.IsNullOrEmpty(FundAccount) ? "#" + FundAccount : "")
                + (!string.IsNullOrEmpty(CombineNo) ? "#" + CombineNo : "");
            } 
        }

        /// <summary>
        /// 转化为 Ats.Core.AccountInfo对象
        /// </summary>
        /// <returns></returns>
        public AccountInfo ToAccountInfo()
        {
            // Built only when nothing is cached, with LogicAccount set to the investor ID;
            // property changes made after the first call are not copied into the cached object.
            if (accountInfo == null)
                accountInfo = new AccountInfo() { AccountID = InvestorId, 
                    BrokerID = BrokerId, ChannelID = ChannelId, 
                    CombineNo = CombineNo, FundAccount = FundAccount, LogicAccount = InvestorId, PassWord = Password};

            return accountInfo;
        }
        /// <summary>
        /// 是否已经登录接口
        /// </summary>
        [NotMapped]
        public bool IsConnected { get; set; }
    }
}
