/*
 * Creates a positions count-with-volume source for one symbol context and one trade side.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Symbols.Info.Providers.Positions
{
    public interface IPositionsCountWithVolumeValueSourceFactory
    {
        IPositionsCountWithVolumeValueSource Create(ISymbolContext symbolContext, TradeSide tradeSide);
    }
}
