/*
 * Checks the root of a requested back stack in development builds and reports a disallowed root
 * without throwing. NavigationService calls ValidateRoot before rebuilding the stack, and because
 * the method only logs, the stack is still applied afterwards.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Application.Configuration;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Apps.FundsManagementApp;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.CId;

namespace Mobile.ViewModels.Services.Navigation.BackStack;

[Export(InstanceKind.InstancePerDependency, typeof (IBackStackStateValidationService))]
public class BackStackStateValidationService : IBackStackStateValidationService
{
  private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof (BackStackStateValidationService));
  private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
  private readonly IBuildConfiguration _buildConfiguration;

  public BackStackStateValidationService(IBuildConfiguration buildConfiguration, IBrokerConfigurationRepository brokerConfigurationRepository)
  {
    this._buildConfiguration = buildConfiguration;
    this._brokerConfigurationRepository = brokerConfigurationRepository;
  }

  public void ValidateRoot(IBackStackConfiguration backStackConfiguration)
  {
    // The check runs only when test tools are shown, the broker's bottom menu is off and the
    // configuration has at least one item; otherwise it returns at once.
    if (!((IShowDevelopmentFeatures) this._buildConfiguration).ShowTestTools || this._brokerConfigurationRepository.CurrentBrokerConfiguration.IsBottomMenuEnabled || !backStackConfiguration.BackStack.Any<IBackStackConfigurationItem>())
      return;
    Type viewModelType = backStackConfiguration.BackStack.First<IBackStackConfigurationItem>().ViewModelType;
    if (viewModelType == typeof (TradeAppViewModel) || typeof (IAuthenticationViewModelBase).IsAssignableFrom(viewModelType))
      return;
    IBackStackConfigurationItem configurationItem = backStackConfiguration.BackStack.Last<IBackStackConfigurationItem>();
    // A stack whose top item derives from FundsManagementViewModel passes, whatever its root is.
    if (configurationItem != null && configurationItem.ViewModelType.IsAssignableTo<FundsManagementViewModel>())
      return;
    // The exception is only built for logging, never thrown. Its text is a header line followed by
    // one line per item, top first, because Reverse runs after the indexes are attached. For items
    // A, B the lines are 'B - index: 1' then 'A - index: 0'.
    Exception exception = new NotSupportedException("BackStack state:".AsArray<string>().Concat<string>(backStackConfiguration.BackStack.Select<IBackStackConfigurationItem, string>((item, i) => string.Format("{0} - index: {1}", item.ViewModelType, i)).Reverse<string>()).JoinToString<string>(Environment.NewLine));
    BackStackStateValidationService._logger.Info(exception);
    BackStackStateValidationService._logger.DevError(viewModelType.Name + " is in the root of back stack. When BottomMenu is disabled, only TradeAppViewModel or auth view models may be in root of back stack. Use MultiAppBackStackService to avoid this error.");
  }
}
