using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Mobile.Domain.Async;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items;
using Mobile.ViewModels.Apps.CopyApp.Copying.PlantStatuses;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector.Items
{
    public interface IBrokerAccountSelectorItemViewModel : IViewModel, IDisposable
    {
        string Title { get; }
        Domain.CId.Account.ICIdTraderAccount Account { get; }
    }
}
