/*
 * Provides the toolbar button, always visible and without a title, that opens a checkbox dialog of
 * followers filter types. When the dialog is confirmed, it saves the checked types as one combined
 * flag value in IFollowersFilterStorage. Each dialog opening builds fresh item view models, which
 * read their starting state from the same storage.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers.Filter;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems
{
  public interface IFollowersFilterToolbarItemViewModel : IToolbarItemViewModel
  {
  }

  [Export("Copy", IsSingleton = false, KnownType = typeof(IFollowersFilterToolbarItemViewModel))]
  public class FollowersFilterToolbarItemViewModel : ViewModel, IFollowersFilterToolbarItemViewModel
  {
    private readonly IDialogService _dialogService;
    private readonly IFollowersFilterStorage _followersFilterStorage;
    private readonly IFactory<FollowersFilterType, IFollowersFilterTypeItemViewModel> _followersFilterTypeItemViewModelFactory;

    public FollowersFilterToolbarItemViewModel(IDialogService dialogService, IFollowersFilterStorage followersFilterStorage
      ,IFactory<FollowersFilterType, IFollowersFilterTypeItemViewModel> followersFilterTypeItemViewModelFactory)     
    {
      _dialogService = dialogService;
      _followersFilterStorage = followersFilterStorage;
      _followersFilterTypeItemViewModelFactory = followersFilterTypeItemViewModelFactory;
      // The command runs ShowDialog and is disposed in Dispose.
      Command = new AsyncMobileRelayCommand(ShowDialog);
    }

    public TabToolbarItemKind Kind => TabToolbarItemKind.FilterFollowers;

    public bool IsVisible => true;

    public IMobileCommand Command { get; }

    public string? Title => null;

    private async Task ShowDialog()
    {
      // FilterNotDefined must stay out of this list, because the item constructor calls
      // ToLocalizedString, which throws ArgumentException for it.
      var itemViewModels = Enum.GetValues(typeof(FollowersFilterType))
        .Cast<FollowersFilterType>()
        .Except(FollowersFilterType.FilterNotDefined)
        .Select(filterType => _followersFilterTypeItemViewModelFactory.Create(filterType))
        .ToArray();

      var isConfirmed = await _dialogService.ShowCheckBoxesDialogAsync(() => MobileStrings.Copy_ShowCopiedStrategies, itemViewModels);
      // A cancelled dialog leaves the stored filter unchanged, even if boxes were toggled.
      if (!isConfirmed)
      {
        return;
      }

      // Starts from FilterNotDefined and ORs in each checked item's type. With Active and Stopped
      // checked, the stored value is FilterNotDefined | Active | Stopped; with none checked, it
      // stays FilterNotDefined.
      var filterTypes = FollowersFilterType.FilterNotDefined;

      itemViewModels
        .Where(vm => vm.IsChecked)
        .ForEach(vm => filterTypes |= vm.FilterType);

      _followersFilterStorage.FilterTypes = filterTypes;
    }

    public void Dispose()
    {
      Command.Dispose();
    }
  }
}
