/*
 * Card on the overview tab showing a provider's main details together with the USD currency code
 * it uses; disposable, so its owner must dispose it.
 */
using System;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    public interface IStrategyProviderDetailsCardViewModel : IViewModel, IDisposable
    {
        [NotNull] string UsdCurrencyCode { get; }
        [NotNull] IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }
    }
}
