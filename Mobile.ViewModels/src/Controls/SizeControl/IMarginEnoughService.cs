/*
 * Asynchronous check of whether margin suffices for a size on a symbol, given a defer exchanger
 * and a cancellation token; the service also reports a ready status.
 */
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Exchangers.Defer;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public interface IMarginEnoughService : IReadyStatusProvider
    {
        Task<bool> IsEnoughAsync(ISymbol symbolModel, Size size, IDeferExchanger deferExchanger, IPublicCancellationToken publicCancellationToken);
    }
}
