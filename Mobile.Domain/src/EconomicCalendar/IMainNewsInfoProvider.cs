/*
 * Asynchronously gets an economic event for a symbol. The call can be cancelled, and the type
 * reports an extended ready status.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Symbols;
using System.Threading.Tasks;

namespace Mobile.Domain.EconomicCalendar
{
    public interface IMainNewsInfoProvider : IReadyStatusProviderExtended
    {
        Task<IEconomicEventInfo> GetAsync(ISymbol symbolModel, IPublicCancellationToken cancellationToken);
    }
}
