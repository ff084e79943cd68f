/*
 * Builds StartCopyingCommand instances for the copy module. The copying service, notifications,
 * navigation, cancellation, broker configuration and equity stop loss dependencies come from the
 * container once. Create adds the per-screen strategy context, amount source, validator and view
 * model. Each Create call returns a new command that subscribes to events on the passed objects
 * and creates its own token and equity stop loss source, so the caller owns it and must Dispose it
 * to release them.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Parameters;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	[Export(InstanceKind.Transient, "Copy", typeof(IStartCopyingCommandFactory))]
	public sealed class StartCopyingCommandFactory : IStartCopyingCommandFactory
	{
		public StartCopyingCommandFactory(
			ICopyingManagementService copyingManagementService,
			IStartCopyingNotificationsFactory startCopyingNotificationsFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			INavigationService navigationService, 
			IBrokerConfigurationRepository brokerConfigurationRepository, 
			IEquityStopLossValueSourceFactory equityStopLossValueSourceFactory)
		{
			_copyingManagementService = copyingManagementService;
			_startCopyingNotificationsFactory = startCopyingNotificationsFactory;
			_privateCancellationTokenFactory = privateCancellationTokenFactory;
			_navigationService = navigationService;
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_equityStopLossValueSourceFactory = equityStopLossValueSourceFactory;
		}

		/// <summary>
		/// Arguments follow the command constructor's order, where the validator comes third and
		/// the copying service fourth. Each parameter has a distinct interface type, so a misplaced
		/// argument fails to compile.
		/// </summary>
		public IStartCopyingCommand Create(IStrategyContext strategyContext, IAmountVariableValueSource amountValueSource, IStartCopyingViewModelValidator startCopyingViewModelValidator, IStartCopyingViewModel startCopyingViewModel)
			=> new StartCopyingCommand(strategyContext, amountValueSource, startCopyingViewModelValidator, _copyingManagementService, startCopyingViewModel, _navigationService, _startCopyingNotificationsFactory, _privateCancellationTokenFactory, _brokerConfigurationRepository, _equityStopLossValueSourceFactory);

		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly ICopyingManagementService _copyingManagementService;
		private readonly IEquityStopLossValueSourceFactory _equityStopLossValueSourceFactory;
		private readonly INavigationService _navigationService;
		private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
		private readonly IStartCopyingNotificationsFactory _startCopyingNotificationsFactory;
	}
}
