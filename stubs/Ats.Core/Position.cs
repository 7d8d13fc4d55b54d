// Stand-in for the trading engine's Ats.Core: only the members that BririDex.Contracts uses.
namespace Ats.Core
{
    /// <summary>
    /// 引擎持仓
    /// </summary>
    public class Position
    {
        public int Volume { get; set; }
        public int EnableVolume { get; set; }
        public string InstrumentID { get; set; }
        public double Price { get; set; }
        public double PositionCost { get; set; }
    }
}
