/*
 * Asynchronously asks for confirmation of a tap trade when needed, resolving to a boolean.
 */
using System.Threading.Tasks;

using Core.Tools.Cancellation;

using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Services
{
    public interface ITapTradeConfirmationService
    {
        /// <summary>
        /// All the trade details arrive in one call (mode, side, size and symbol), followed by a
        /// cancellation token of the public token type.
        /// </summary>
        Task<bool> AskForConfirmationIfNeeded(TapTradeMode tradeMode,
                                              TradeSide tradeSide,
                                              Size size,
                                              ISymbol symbol,
                                              IPublicCancellationToken cancellationToken);
    }
}
