/*
 * Disposable per-symbol positions tab that also lists the tutorial steps it supports.
 */
using System;
using Mobile.Domain.Tutorial;
using System.Collections.Generic;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using System.Linq;using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface ISymbolPositionsTabViewModel : IPositionsTabViewModel, IDisposable
    {
        IEnumerable<TutorialStep> SupportedSteps { get; }
    }
}
