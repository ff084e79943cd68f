/*
 * Backs one checkbox in the followers filter dialog. It carries a filter type, shows that type's
 * localized label, and starts checked when the stored filter already includes that type.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.Filter;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems
{
  public interface IFollowersFilterTypeItemViewModel : ICheckBoxItemViewModel
  {
    FollowersFilterType FilterType { get; }
  }
  
  [Export("Copy", IsSingleton = false, KnownType = typeof(IFollowersFilterTypeItemViewModel))]
  public class FollowersFilterTypeItemViewModel : ViewModel, IFollowersFilterTypeItemViewModel
  {
    private bool _isChecked;

    public FollowersFilterTypeItemViewModel(FollowersFilterType filterType, IFollowersFilterStorage followersFilterStorage)
    {
      FilterType = filterType;
      Title = filterType.ToLocalizedString();
      // HasFlag is true when every bit of this type is set in the stored value, so the item
      // reflects the filter last saved by the toolbar dialog.
      _isChecked = followersFilterStorage.FilterTypes.HasFlag(FilterType);
    }

    public FollowersFilterType FilterType { get; }

    public string Title { get; }

    public bool IsChecked
    {
      get => _isChecked;
      set
      {
        // PropertyChanged is raised only on a real change, so setting the same value again raises
        // nothing.
        if (_isChecked == value)
        {
          return;
        }

        _isChecked = value;
        RaisePropertyChanged(nameof(IsChecked));
      }
    }
  }
}
