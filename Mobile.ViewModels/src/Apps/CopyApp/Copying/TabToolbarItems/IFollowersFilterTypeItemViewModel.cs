/*
 * A checkbox item in the followers filter, tagged with the filter type it represents.
 */
using Mobile.Domain.Copy.Followers.Filter;
using Mobile.ViewModels.Dialogs.Base;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems
{
	public interface IFollowersFilterTypeItemViewModel : ICheckBoxItemViewModel
	{
		FollowersFilterType FilterType { get; }
	}
}
