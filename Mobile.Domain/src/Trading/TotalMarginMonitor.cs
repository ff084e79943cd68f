/*
 * Answers margin queries from the current contents of the position repository, recomputed on every
 * call.
 */
using System.Linq;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.Domain.Trading
{
    /// <summary>
    /// Sums the used margin of the repository's positions per symbol and side.
    /// </summary>
    public class TotalMarginMonitor : IMarginMonitor
    {
        private readonly IPositionRepository _positionRepository;

        public TotalMarginMonitor(IPositionRepository positionRepository)
        {
            _positionRepository = positionRepository;
        }

        public decimal GetMargin(string symbolName, TradeSide tradeSide)
        {
            // Matches the symbol name exactly. For example, two EURUSD Buy positions with margins
            // 100 and 250 give 350, and no matching position gives 0.
            return _positionRepository.Positions
                .Where(position => position.SymbolName == symbolName && position.TradeSide == tradeSide)
                .Sum(position => position.UsedMargin);
        }
    }
}
