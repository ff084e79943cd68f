/*
 * Main history tab contract that also listens for culture changes; disposable.
 */
using System;
using Mobile.Domain.Localization;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IMainHistoryTabViewModel : IHistoryTabViewModel, ICurrentCultureChangedListener, IDisposable
    {
    }
}
