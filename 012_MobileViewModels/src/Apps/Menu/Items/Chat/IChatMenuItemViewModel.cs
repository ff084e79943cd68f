using System;
using Core.Container.Attributes;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Localization;
using Mobile.Domain.Parameters;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Core.Tools.Extensions;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.Menu.Items.Chat
{
    public interface IChatMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        string Title { get; }
        MenuIconType? MenuIconType { get; }
    }
}
