/*
 * Asynchronously gives the expected trade side for the tutorial, which may be null, with
 * cancellation.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Traders;
using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial.StateMachine.TutorialStates.TradeButtons
{
    public interface IExpectedPriceDirectionService
    {
        Task<TradeSide?> Get(IPublicCancellationToken publicCancellationToken);
    }
}
