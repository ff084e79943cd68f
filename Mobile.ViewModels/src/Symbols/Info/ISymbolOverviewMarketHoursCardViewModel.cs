/*
 * Disposable market hours card with a visibility flag, futures expiration and last trade date
 * values, and a UI thread collection of holidays.
 */
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolOverviewMarketHoursCardViewModel : IDisposable
    {
        bool IsVisible { get; }
        ISymbolFuturesSettingsValueViewModel ExpirationDate { get; }
        ISymbolFuturesSettingsValueViewModel LastTradeDate { get; }
        IUIThreadCollection<ISymbolHolidayViewModel> Holidays { get; }
    }
}
