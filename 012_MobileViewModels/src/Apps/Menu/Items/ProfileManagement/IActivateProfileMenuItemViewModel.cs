using System;
using Core.Binding.Core;
using Core.BrokerConfiguration;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading.Asserts;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Kyc;
using Mobile.ViewModels.Services.Navigation;
using Mobile.Domain.Account;
using Mobile.Domain.Application;
using Mobile.Domain.CId.ProfileManagement;
using Mobile.Domain.IMobileStatistics;
using Mobile.Domain.Language;
using Mobile.Domain.Localization;
using Mobile.Domain.ProfileManagement;
using Mobile.Domain.Repositories;

namespace Mobile.ViewModels.Apps.Menu.Items.ProfileManagement
{
    public interface IActivateProfileMenuItemViewModel : IMenuItemViewModelBase, ICurrentCultureChangedListener, IDisposable
    {
        bool IsVisible { get; }
        string Title { get; }
        MenuIconType? MenuIconType { get; }
    }
}
