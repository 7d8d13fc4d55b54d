// Stand-in for the trading engine's Ats.Core: only the enum members that BririDex.Contracts uses.
namespace Ats.Core
{
    /// <summary>
    /// 市场
    /// </summary>
    public enum EnumMarket
    {
        Stock,
        Future,
        StockOption,
        FutureOption
    }

    /// <summary>
    /// 订单状态
    /// </summary>
    public enum EnumMQOrderStatus
    {
        Pending,
        Submitted,
        Sending,
        PartFilled,
        Filled,
        Cancel,
        Canceled,
        Cancelled,
        Error,
        Trading,
        Traded,
        AllTraded,
        LimitPriceTraded,
        Unrequited
    }

    public enum EnumOrderPriceType
    {
        AnyPrice
    }

    public enum EnumOrderTimeForce
    {
        Day,
        ImmediateComplete
    }

    public enum EnumRejectReason
    {
        NoError
    }

    public enum EnumBuySell
    {
        Buy,
        Sell
    }

    public enum EnumOpenClose
    {
        Open,
        Close
    }

    public enum EnumHedgeFlag
    {
        Speculation,
        Hedge
    }
}
