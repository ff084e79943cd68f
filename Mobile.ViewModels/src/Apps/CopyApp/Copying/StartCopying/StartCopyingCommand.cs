/*
 * Drives the start-copying action. CanExecuteForMainThread enables it only when the screen has no
 * errors, an account is selected, the amount is above zero, and a strategy and a minimum equity
 * stop loss are present. Five event subscriptions re-raise that check when any of those inputs
 * change. Executing runs StartCopying one call at a time: it may show a broker confirmation page
 * for live accounts, then calls the copying service, then shows a result notification and
 * navigates. The command owns a minimum equity stop loss value source and a private cancellation
 * token; Dispose releases the source and cancels the token so a request still in flight does not
 * act on its response.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Copy.Followers.CopyingManagement;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Extensions;
using Mobile.Domain.Parameters;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying.Notifications;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public sealed class StartCopyingCommand : MobileCommandBase, IStartCopyingCommand
	{
		public StartCopyingCommand(
			IStrategyContext strategyContext,
			IAmountVariableValueSource amountValueSource, 
			IStartCopyingViewModelValidator startCopyingViewModelValidator,
			ICopyingManagementService copyingManagementService,
			IStartCopyingViewModel startCopyingViewModel,
			INavigationService navigationService,
			IStartCopyingNotificationsFactory startCopyingNotificationsFactory,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IBrokerConfigurationRepository brokerConfigurationRepository, 
			IEquityStopLossValueSourceFactory equityStopLossValueSourceFactory)
			: base(true, false)
		{
			_strategyContext = strategyContext;
			_amountValueSource = amountValueSource;
			_copyingManagementService = copyingManagementService;
			_startCopyingViewModel = startCopyingViewModel;
			_navigationService = navigationService;
			_startCopyingNotificationsFactory = startCopyingNotificationsFactory;
			_brokerConfigurationRepository = brokerConfigurationRepository;
			_startCopyingViewModelValidator = startCopyingViewModelValidator;
			// The value source is built from this screen's account selector, so it follows the
			// selected account; the command owns it and disposes it in Dispose.
			_minEquityStopLossValueSource = equityStopLossValueSourceFactory.CreateMinEquityStopLossValueSourceForSelectedAccount(_startCopyingViewModel.AccountSelectorViewModel);
			_instanceCancellationToken = privateCancellationTokenFactory.Create();

			// Each source read by CanExecuteForMainThread triggers the re-check, and Dispose
			// removes these same five handlers.
			_amountValueSource.Invalidated += RaiseCanExecuteChanged;
			_startCopyingViewModel.ErrorsChanged += RaiseCanExecuteChanged;
			_startCopyingViewModel.AccountSelectorViewModel.SelectedAccountChanged += RaiseCanExecuteChanged;
			_strategyContext.Updated += RaiseCanExecuteChanged;
			_minEquityStopLossValueSource.Invalidated += RaiseCanExecuteChanged;
		}

		/// <summary>
		/// This method is async void, so the flag below is the only thing stopping a second tap
		/// from starting another request while the first is awaited. The flag is cleared once
		/// StartCopying returns, including after its early returns.
		/// </summary>
		protected override async void ExecuteForMainThread()
		{
			if (_isCommandExecuting)
			{
				return;
			}
			_isCommandExecuting = true;

			await StartCopying();

			_isCommandExecuting = false;
		}

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("StartCopyingCommand");
		private readonly IAmountVariableValueSource _amountValueSource;
		private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
		private readonly ICopyingManagementService _copyingManagementService;
		private readonly IPrivateCancellationToken _instanceCancellationToken;
		private readonly IMinEquityStopLossValueSource _minEquityStopLossValueSource;
		private readonly INavigationService _navigationService;
		private readonly IStartCopyingNotificationsFactory _startCopyingNotificationsFactory;
		private readonly IStartCopyingViewModel _startCopyingViewModel;
		private readonly IStartCopyingViewModelValidator _startCopyingViewModelValidator;
		private readonly IStrategyContext _strategyContext;
		private bool _isCommandExecuting;

		private async Task StartCopying()
		{
			// These repeat the CanExecute checks because state can change between the enable check
			// and the tap; a failed check is logged and nothing else happens.
			if (_strategyContext.Value == null)
			{
				_logger.DevError("Strategy should not be empty.");
				return;
			}
			if (_startCopyingViewModel.AccountSelectorViewModel.SelectedAccount == null)
			{
				_logger.DevError("Account should not be empty.");
				return;
			}
			if (_minEquityStopLossValueSource.Value == null)
			{
				_logger.DevError("Min equityStopLossValue should not be empty.");
				return;
			}

			// Validation stays suppressed for the whole flow, including the awaits on the
			// confirmation page and the service call, and the scope ends on every return path
			// inside it.
			using (_startCopyingViewModelValidator.CreateValidationSuppressionScope())
			{
				// Values are captured before any await, so the request uses what was on screen at
				// the tap even if the sources change while the confirmation page is open.
				var amountToDeposit = _amountValueSource.Value;
				var cIdTraderAccount = _startCopyingViewModel.AccountSelectorViewModel.SelectedAccount.Account;
				var equityStopLoss = _minEquityStopLossValueSource.Value.Value;

				// The warning page receives this source in its parameters, and the flow waits
				// until a result is set on it. Only NotStartCopying stops the flow; any other
				// result goes on to the request.
				var completionSource = new TaskCompletionSource<StartCopyingWarningResult>();
				if (cIdTraderAccount.IsLive && IsNeedToShowConfirmationScreen(cIdTraderAccount))
				{
					var parameters = new StartCopyingWarningViewModelParameters
					{
						BrokerTitle = cIdTraderAccount.BrokerTitle,
						StrategyName = _strategyContext.Value.Name,
						Task = completionSource
					};
					_navigationService.Push(typeof(StartCopyingWarningPageViewModel), parameters);
					var confirmationDialogResult = await completionSource.Task;
					if (confirmationDialogResult == StartCopyingWarningResult.NotStartCopying)
					{
						return;
					}
				}

				var response = await _copyingManagementService.StartCopyingAsync(_strategyContext.Value, amountToDeposit, equityStopLoss, cIdTraderAccount, _instanceCancellationToken.PublicToken).HandleCancellation();
				// Dispose cancels this token, so a response that arrives after teardown is dropped
				// without notifications or navigation.
				if (_instanceCancellationToken.IsCanceled)
				{
					_isCommandExecuting = false;
					return;
				}

				if (response.NotNull().Succeed)
				{
					_startCopyingNotificationsFactory.CreateCopyingStartedNotification(_strategyContext.Value).Show();
					// Resetting the amount to zero makes CanExecuteForMainThread false, so the
					// same amount cannot be submitted again.
					_amountValueSource.SetValue(Decimal.Zero);
					// The back stack is replaced with the details of the newly created follower,
					// identified by the id in the response.
					_navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithFollowerDetails(response.StrategyFollowerId));
				}
				else
				{
					var error = response.NotNull().Error;
					_startCopyingNotificationsFactory.CreateCopyingNotStartedNotification(error.Description).Show();
					// On failure the error description is shown and the start-copying screen is
					// closed.
					_navigationService.TryDisposeAndClose(_startCopyingViewModel);
				}
			}
		}

		private bool IsNeedToShowConfirmationScreen(ICIdTraderAccount cIdTraderAccount)
		{
			// A broker missing from the set leaves brokerConfiguration null, so no confirmation is
			// shown for it.
			_brokerConfigurationRepository.Set.TryGetValue(cIdTraderAccount.BrokerName, out var brokerConfiguration);

			return brokerConfiguration != null && brokerConfiguration.CreateFollowerConfirmation;
		}

		protected override bool CanExecuteForMainThread() => !_startCopyingViewModel.HasErrors && _startCopyingViewModel.AccountSelectorViewModel.SelectedAccount != null && !_isCommandExecuting && _amountValueSource.Value > decimal.Zero && _strategyContext.Value != null && _minEquityStopLossValueSource.Value != null;

		/// <summary>
		/// Handlers are removed before the owned source is disposed, so none fires on a disposed
		/// command. Cancelling the token stops an in-flight StartCopying from acting on its
		/// response.
		/// </summary>
		public override void Dispose()
		{
			_amountValueSource.Invalidated -= RaiseCanExecuteChanged;
			_startCopyingViewModel.ErrorsChanged -= RaiseCanExecuteChanged;
			_startCopyingViewModel.AccountSelectorViewModel.SelectedAccountChanged -= RaiseCanExecuteChanged;
			_strategyContext.Updated -= RaiseCanExecuteChanged;
			_minEquityStopLossValueSource.Invalidated -= RaiseCanExecuteChanged;
			_minEquityStopLossValueSource.Dispose();
			_instanceCancellationToken.Cancel();

			base.Dispose();
		}
	}
}
