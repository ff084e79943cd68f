using System;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.Menu.Items.Copy
{
    public interface IBecomeStrategyProviderMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        bool IsVisible { get; }
        string Title { get; }
        MenuIconType? MenuIconType { get; }
    }
}
