// Stand-in for the trading engine's Ats.Core: BririDex.Contracts only holds this type.
namespace Ats.Core
{
    /// <summary>
    /// 期货账户
    /// </summary>
    public class FutureAccount
    {
    }
}
