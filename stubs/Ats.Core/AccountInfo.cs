// Stand-in for the trading engine's Ats.Core: only the members that BririDex.Contracts uses.
namespace Ats.Core
{
    /// <summary>
    /// 接口账户信息
    /// </summary>
    public class AccountInfo
    {
        public string AccountID { get; set; }
        public string CombineNo { get; set; }
        public string BrokerID { get; set; }
        public string ChannelID { get; set; }
        public string FundAccount { get; set; }
        public string PassWord { get; set; }
        public string LogicAccount { get; set; }
    }
}
