/*
 * Closes the positions described by an array of parameters, either as a plain call or as a call
 * returning a promise of the result.
 */
using Mobile.Domain.Promises;
using Mobile.Domain.Trading.Parameters;

namespace Mobile.Domain.Trading.TradingQueue
{
    public interface IClosePositionsService
    {
        void ClosePositions(ClosePositionParameter[] closePositionParameters);

        IPromise<PromiseResult> ClosePositionsAsync(ClosePositionParameter[] parameters);
    }
}
