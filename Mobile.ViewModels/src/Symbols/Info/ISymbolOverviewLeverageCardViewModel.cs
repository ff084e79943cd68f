/*
 * Disposable leverage card with a visibility flag and its tier view models.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolOverviewLeverageCardViewModel : IDisposable
    {
        bool IsVisible { get; }
        IEnumerable<ISymbolDynamicLeverageTierViewModel> Tiers { get; }
    }
}
