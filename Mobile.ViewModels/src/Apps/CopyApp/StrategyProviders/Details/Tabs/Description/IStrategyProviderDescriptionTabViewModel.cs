/*
 * Describes the description tab of a strategy provider details page, which exposes the provider's
 * description as a non-null HTML string.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Description
{
    public interface IStrategyProviderDescriptionTabViewModel : ITabViewModel
    {
        [NotNull]
        string DescriptionAsHtml { get; }
    }
}
