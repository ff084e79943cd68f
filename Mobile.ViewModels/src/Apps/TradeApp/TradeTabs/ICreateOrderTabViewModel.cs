/*
 * Create-order tab contract with active-state callbacks, validation and disposal, exposing a
 * thread-safe digits info value source and an explicit Initialize call.
 */
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.TradeTabs
{
    public interface ICreateOrderTabViewModel : ITabViewModelWithActiveState, IViewModelWithValidation, IDisposable
    {
        IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }
        void Initialize();
    }
}
