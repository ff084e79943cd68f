/*
 * Creates follower row view models. The container builds the factory once with the services every
 * row shares, and each Create call combines them with one follower and its deposit currency
 * settings into a new FollowerViewModel.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Apps.CopyApp.Copying.ActionMenu;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.Navigation;
using IFollower = Mobile.Domain.Copy.Followers.IFollower;

namespace Mobile.ViewModels.Apps.CopyApp.Copying
{
  /// <summary>
  /// The contract the copying tab uses to get one view model per follower, with amounts shown in
  /// the given currency and number of digits.
  /// </summary>
  public interface IFollowerViewModelFactory
  {
    IFollowerViewModel Create(IFollower follower,string depositCurrency, int depositCurrencyDigits);
  }

  /// <summary>
  /// Exported under the "Copy" name as the IFollowerViewModelFactory implementation, so consumers
  /// receive this class through the interface.
  /// </summary>
  [Export("Copy", KnownType = typeof(IFollowerViewModelFactory))]
  public class FollowerViewModelFactory : IFollowerViewModelFactory
  {
    private readonly ICurrentCultureService _currentCultureService;
    private readonly IFollowerAccountAvailabilityProvider _followerAccountAvailabilityProvider;
    private readonly IFactory<IFollower, ActionMenuLocation, IFollowerActionMenuItemsProvider> _followerActionMenuItemsProviderFactory;
    private readonly IFollowerAllTimeRoiValueSourceFactory _followerAllTimeRoiValueSourceFactory;
    private readonly IFollowerEquityValueSourceFactory _followerEquityValueSourceFactory;

    private readonly IMoneyFormatter _moneyFormatter;
    private readonly INavigationCommandFactory _navigationCommandFactory;
    private readonly INavigationService _navigationService;

    /// <summary>
    /// Only stores the dependencies; nothing per follower is created until Create is called.
    /// </summary>
    public FollowerViewModelFactory(
      IFollowerEquityValueSourceFactory followerEquityValueSourceFactory,
      IFollowerAllTimeRoiValueSourceFactory followerAllTimeRoiValueSourceFactory,
      IFactory<IFollower, ActionMenuLocation, IFollowerActionMenuItemsProvider> followerActionMenuItemsProviderFactory,
      INavigationService navigationService,
      INavigationCommandFactory navigationCommandFactory,
      IMoneyFormatter moneyFormatter,
      ICurrentCultureService currentCultureService,
      IFollowerAccountAvailabilityProvider followerAccountAvailabilityProvider
    )
    {
      _followerEquityValueSourceFactory = followerEquityValueSourceFactory;
      _followerAllTimeRoiValueSourceFactory = followerAllTimeRoiValueSourceFactory;
      _followerActionMenuItemsProviderFactory = followerActionMenuItemsProviderFactory;
      _navigationService = navigationService;
      _navigationCommandFactory = navigationCommandFactory;
      _moneyFormatter = moneyFormatter;
      _currentCultureService = currentCultureService;
      _followerAccountAvailabilityProvider = followerAccountAvailabilityProvider;
    }

    /// <summary>
    /// Returns a new view model on each call. Each result owns its own equity source, ROI view
    /// model, menu provider and command, and holds its event subscriptions until its own Dispose
    /// runs.
    /// </summary>
    public IFollowerViewModel Create(IFollower follower, string depositCurrency, int depositCurrencyDigits)
    {
      return new FollowerViewModel(
        follower,
        depositCurrency,
        depositCurrencyDigits,
        _followerEquityValueSourceFactory,
        _followerAllTimeRoiValueSourceFactory,
        _followerActionMenuItemsProviderFactory,
        _navigationService,
        _navigationCommandFactory,
        _moneyFormatter,
        _currentCultureService,
        _followerAccountAvailabilityProvider
      );
    }
  }
}
