/*
 * Maps each followers filter type shown in the dialog to its localized label. FilterNotDefined,
 * and any value outside the three named cases, throws ArgumentException carrying the value's text.
 */
using System;
using Mobile.Domain.Copy.Followers.Filter;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.TabToolbarItems
{
  public static class FollowersFilterTypeExtensions
  {
    public static string ToLocalizedString(this FollowersFilterType filterType)
    {
      switch (filterType)
      {
        case FollowersFilterType.Active:
          return MobileStrings.Copy_Active;

        case FollowersFilterType.Stopped:
          return MobileStrings.Stopped;

        case FollowersFilterType.RemovedByProvider:
          return MobileStrings.RemovedByProvider;

        case FollowersFilterType.FilterNotDefined:
          throw new ArgumentException($"{filterType}");

        default:
          throw new ArgumentException($"{filterType}");
      }
    }
  }
}
