using System;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.CreatePriceAlert
{
    public interface ICreatePriceAlertMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        bool IsVisible { get; }
        string Title { get; }
        MenuIconType? MenuIconType { get; }
    }
}
