/*
 * Drives the screen that adds funds to an existing copy follower and restarts its copying,
 * building on the add-funds base view model. When the base asks for them, it creates value sources
 * for the minimum investment and minimum equity stop loss, plus a restart validator that feeds the
 * warnings and errors child view models; each has a matching disposal hook. Changes to those
 * sources, to validation errors and to the child set re-evaluate whether the restart command can
 * run. Running the command sends the follower, amount, deposit currency, current equity, selected
 * account and minimum stop loss to the restart service, then navigates to the follower's details
 * on success or refreshes available funds on failure.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Account;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Account;
using Mobile.Domain.Copy.Followers.CopyingManagement.RestartCopying.Validation;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.Validation;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Followers.FundsManagement;
using Mobile.Domain.Copy.Followers.FundsManagement.EquityStopLoss;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.ValueSources;
using Mobile.Domain.Extensions;
using Mobile.Domain.PopupNotifications;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Copying.AccountSelector;
using Mobile.ViewModels.Apps.CopyApp.Copying.AddFunds;
using Mobile.ViewModels.Apps.CopyApp.Copying.AutoCloseFollowerScreen;
using Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying;
using Mobile.ViewModels.Apps.CopyApp.RoiChart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic.Extensions;
using Mobile.ViewModels.Services.Copy;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying
{
   /// <summary>
   /// Registered with the container under "Copy" with the Factory instance kind, exposed both as
   /// its interface and as the concrete type.
   /// </summary>
   [Export(InstanceKind.Factory, "Copy", typeof(IRestartCopyingViewModel), typeof(RestartCopyingViewModel))]
   public sealed class RestartCopyingViewModel : AddFundsViewModelBase, IRestartCopyingViewModel
   {
      #region Fields

      private readonly IBuildConfiguration _buildConfiguration;
      /// <summary>
      /// Builds the restart validator from the follower and the account selector; its product is
      /// held in _canRestartCopyValidator and shared by the warnings and errors view models.
      /// </summary>
      private readonly IFactory<IFollower, ISelectedAccountProvider, ICanRestartCopyValidator> _canRestartCopyValidatorFactory;
      private readonly IEquityStopLossValueSourceFactory _equityStopLossValueSourceFactory;
      /// <summary>
      /// Mirrors _minInvestmentValueSource.Value for binding; it is only recomputed when Refresh is
      /// called on it.
      /// </summary>
      private readonly ICalculatedField<decimal?> _minInvestmentInAccountCurrencyField;
      private readonly IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory _minInvestmentValueSourceFactory;
      private readonly INavigationService _navigationService;
      private readonly ISingleStatePopupNotificationFactory _popupNotificationFactory;
      private readonly IRestartCopyingAmountValidator _restartCopyingAmountValidator;
      /// <summary>
      /// Child view models sit in thread-safe mutable fields, so setting them through the private
      /// property setters raises the matching property change for the view.
      /// </summary>
      private readonly IMobileThreadSafeField<IStartCopyingErrorsViewModel> _restartCopyingErrorsViewModelField;
      private readonly IMobileThreadSafeField<IStartCopyingFeesViewModel> _restartCopyingFeesViewModelField;
      private readonly IRestartCopyingService _restartCopyingService;
      private readonly IFactory<ICanRestartCopyValidator, ISelectedAccountProvider, IRestartCopyingWarningsViewModel> _restartCopyingWarningsViewModelFactory;
      private readonly IMobileThreadSafeField<IRestartCopyingWarningsViewModel> _restartCopyingWarningsViewModelField;
      private readonly IFactory<ICanRestartCopyValidator, IStartCopyingErrorsViewModel> _startCopyingErrorsViewModelFactory;
      private readonly IStartCopyingFeesViewModelFactory _startCopyingFeesViewModelFactory;
      /// <summary>
      /// Created in CreateValidationViewModels and released in DisposeValidationViewModels or
      /// Dispose; null whenever no follower item was present at creation time.
      /// </summary>
      private ICanRestartCopyValidator _canRestartCopyValidator;
      /// <summary>
      /// Its Value is required before the restart command can execute and is passed to the restart
      /// service as the minimum equity stop loss.
      /// </summary>
      private IMinEquityStopLossValueSource _minEquityStopLossValueSource;
      private IMinInvestmentInCurrentTraderAccountCurrencyValueSource _minInvestmentValueSource;

      #endregion


      #region Constructors

      public RestartCopyingViewModel(IFactory<IStrategyProvider, IStrategyProviderTitleViewModel> strategyProviderTitleViewModelFactory,
                                     IFollowerRepository followerRepository,
                                     IMobileRelayCommandFactory mobileRelayCommandFactory,
                                     IAsyncMobileRelayCommandWithBusyFactory asyncMobileRelayCommandWithBusyFactory,
                                     IFollowerFormattedEquityValueSourceFactory followerFormattedEquityValueSourceFactory,
                                     IFactory<IFollower, IFollowerCurrencyNameValueSource> followerCurrencyNameValueSourceFactory,
                                     IMainThreadDispatcher mainThreadDispatcher,
                                     IRestartCopyingAmountValidator restartCopyingAmountValidator,
                                     INavigationService navigationService,
                                     IFollowerItemProviderFactory followerItemProviderFactory,
                                     IAutoCloseFollowerScreenServiceFactory autoCloseFollowerScreenServiceFactory,
                                     IMoneyFormatter moneyFormatter,
                                     IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                     IFactory<IFollower, IFollowerCurrencyDigitsValueSource> followerCurrencyDigitsValueSourceFactory,
                                     IAvailableFundsService availableFundsService,
                                     IAccountSelectorViewModelFactory accountSelectorItemViewModelFactory,
                                     ISingleStatePopupNotificationFactory popupNotificationFactory,
                                     IStrategyFollowerDetectionService strategyFollowerDetectionService,
                                     Notifications.IRestartCopyingNotificationFactory restartCopyingNotificationFactory,
                                     IRestartCopyingService restartCopyingService,
                                     IFactory<ICanRestartCopyValidator, ISelectedAccountProvider, IRestartCopyingWarningsViewModel> restartCopyingWarningsViewModelFactory,
                                     IMinInvestmentInCurrentTraderAccountCurrencyValueSourceFactory minInvestmentValueSourceFactory,
                                     IBuildConfiguration buildConfiguration,
                                     IFactory<IFollower, ISelectedAccountProvider, ICanRestartCopyValidator> canRestartCopyValidatorFactory,
                                     IFactory<ICanStartCopyValidator, IStartCopyingErrorsViewModel> startCopyingErrorsViewModelFactory,
                                     IStartCopyingFeesViewModelFactory startCopyingFeesViewModelFactory,
                                     IEquityStopLossValueSourceFactory equityStopLossValueSourceFactory,
                                     IFactory<IParentAccountsPlantsRepository> parentAccountsPlantsRepositoryFactory,
                                     IStrategyContextFactory strategyContextFactory,
                                     IFactory<IParentAccountsPlantsRepository, IStrategyContext, IStartCopyingAccountFilter> startCopyingAccountFilterFactory,
                                     ICopyAccountScreenSwitcherService copyAccountScreenSwitcherService,
                                     IValidationAdapterFactory validationAdapterFactory)
                                     : base(strategyProviderTitleViewModelFactory,
                                            followerRepository,
                                            followerFormattedEquityValueSourceFactory,
                                            followerCurrencyNameValueSourceFactory,
                                            mainThreadDispatcher,
                                            followerItemProviderFactory,
                                            autoCloseFollowerScreenServiceFactory,
                                            moneyFormatter,
                                            privateCancellationTokenFactory,
                                            followerCurrencyDigitsValueSourceFactory,
                                            availableFundsService,
                                            accountSelectorItemViewModelFactory,
                                            popupNotificationFactory,
                                            strategyFollowerDetectionService,
                                            parentAccountsPlantsRepositoryFactory,
                                            strategyContextFactory,
                                            startCopyingAccountFilterFactory,
                                            copyAccountScreenSwitcherService,
                                            validationAdapterFactory)
      {
         _restartCopyingAmountValidator = restartCopyingAmountValidator;
         _navigationService = navigationService;
         _popupNotificationFactory = popupNotificationFactory;
         _restartCopyingService = restartCopyingService;
         _restartCopyingWarningsViewModelFactory = restartCopyingWarningsViewModelFactory;
         _minInvestmentValueSourceFactory = minInvestmentValueSourceFactory;
         _buildConfiguration = buildConfiguration;
         _canRestartCopyValidatorFactory = canRestartCopyValidatorFactory;
         _startCopyingErrorsViewModelFactory = startCopyingErrorsViewModelFactory;
         _startCopyingFeesViewModelFactory = startCopyingFeesViewModelFactory;
         _equityStopLossValueSourceFactory = equityStopLossValueSourceFactory;

         // The lambda yields null while the value source does not exist, so
         // MinInvestmentInAccountCurrency is null before creation and after disposal.
         _minInvestmentInAccountCurrencyField = CalculatedFields.CreateCalculatedField(this,
                                                                                       nameof(MinInvestmentInAccountCurrency),
                                                                                       () => _minInvestmentValueSource?.Value);

         _restartCopyingErrorsViewModelField = MobileThreadSafeFields.CreateMutable<IStartCopyingErrorsViewModel>(this);
         _restartCopyingWarningsViewModelField = MobileThreadSafeFields.CreateMutable<IRestartCopyingWarningsViewModel>(this);
         _restartCopyingFeesViewModelField = MobileThreadSafeFields.CreateMutable<IStartCopyingFeesViewModel>(this);

         // The command's can-execute check reads HasErrors, the stop-loss source and Amount, so
         // every change to those must be followed by RaiseCanExecuteChanged.
         RestartCopyingCommand = asyncMobileRelayCommandWithBusyFactory.Create(AddFundsAndRestartAsync, RestartCommandCanExecute, false);

         // Hands the restart-specific amount validator to the base class; the same instance is
         // later used to open a suppression scope while the restart runs.
         SetValidator(_restartCopyingAmountValidator);

         // Shows the amount tooltip notification with the lowest priority; this command is built
         // with a null can-execute delegate.
         OpenAmountTooltipCommand = mobileRelayCommandFactory.Create(() => restartCopyingNotificationFactory.CreateAmountTooltipNotification()
                                                                                                             .ShowWithLowestPriority(),
                                                                     null,
                                                                     true);
      }

      #endregion


      #region Properties

      /// <summary>
      /// Null until CreateMinEquityStopLossValueSource has run, and again after its disposal; while
      /// null the restart command cannot execute.
      /// </summary>
      private decimal? MinEquityStopLoss => _minEquityStopLossValueSource?.Value;

      public IStartCopyingErrorsViewModel ErrorsViewModel
      {
         get => _restartCopyingErrorsViewModelField.Get();
         private set => _restartCopyingErrorsViewModelField.Set(value, nameof(ErrorsViewModel));
      }

      public decimal? MinInvestmentInAccountCurrency => _minInvestmentInAccountCurrencyField.Value;

      public IRestartCopyingWarningsViewModel WarningsViewModel
      {
         get => _restartCopyingWarningsViewModelField.Get();
         private set => _restartCopyingWarningsViewModelField.Set(value, nameof(WarningsViewModel));
      }

      public IStartCopyingFeesViewModel FeesViewModel
      {
         get => _restartCopyingFeesViewModelField.Get();
         private set => _restartCopyingFeesViewModelField.Set(value, nameof(FeesViewModel));
      }

      #endregion


      #region Overrides

      public override string AnalyticScreenId => "RestartCopying";

      /// <summary>
      /// Nothing is created when there is no follower item, leaving the validator and both child
      /// view models null.
      /// </summary>
      protected override void CreateValidationViewModels()
      {
         if (FollowerProvider?.Item == null)
         {
            return;
         }

         var follower = FollowerProvider.Item.NotNull();

         // The validator is built first because both the warnings and errors view models take it
         // as input.
         _canRestartCopyValidator = _canRestartCopyValidatorFactory.Create(follower, AccountSelectorViewModel);
         WarningsViewModel = _restartCopyingWarningsViewModelFactory.Create(_canRestartCopyValidator, AccountSelectorViewModel);

         ErrorsViewModel = _startCopyingErrorsViewModelFactory.Create(_canRestartCopyValidator);
         // Registers the errors view model as a validation child, so its errors take part in this
         // view model's validation.
         AddChildrenForValidation(ErrorsViewModel);

         // Validation children have just changed, so the command re-checks HasErrors and the other
         // conditions.
         RaiseCommandCanExecuteChanged();
      }

      protected override void CreateValueSources()
      {
         // Min investment is created first because it also builds FeesViewModel, which takes that
         // value source as input.
         CreateMinInvestmentValueSource();
         CreateMinEquityStopLossValueSource();
      }

      private void CreateMinEquityStopLossValueSource()
      {
         // Passes the follower provider itself, not its Item, to the stop-loss factory.
         var follower = FollowerProvider.NotNull();

         _minEquityStopLossValueSource = _equityStopLossValueSourceFactory.CreateMinEquityStopLossValueSourceForFollower(follower);
         // Each stop-loss change re-evaluates the restart command, because
         // MinEquityStopLoss.HasValue is one of its conditions.
         _minEquityStopLossValueSource.Invalidated += RaiseCommandCanExecuteChanged;
      }

      protected override void DisposeValueSources()
      {
         DisposeMinInvestmentValueSource();
         DisposeMinEquityStopLossValueSource();
      }

      private void DisposeMinEquityStopLossValueSource()
      {
         if (_minEquityStopLossValueSource != null)
         {
            // The handler is detached before disposal so a disposed source cannot call back into
            // this view model.
            _minEquityStopLossValueSource.Invalidated -= RaiseCommandCanExecuteChanged;
            _minEquityStopLossValueSource.Dispose();
            _minEquityStopLossValueSource = null;
         }
      }

      private void DisposeMinInvestmentValueSource()
      {
         if (_minInvestmentValueSource != null)
         {
            _minInvestmentValueSource.Invalidated -= OnMinInvestmentValueSourceInvalidated;
            _minInvestmentValueSource?.Dispose();
            _minInvestmentValueSource = null;
         }

         // FeesViewModel was built on the min investment source, so it is disposed together with
         // that source.
         FeesViewModel?.Dispose();
      }

      private void OnMinInvestmentValueSourceInvalidated()
      {
         _minInvestmentInAccountCurrencyField.Refresh();
         // Raising a change for Amount makes bindings and validation read Amount again against the
         // new minimum.
         RaisePropertyChanged(nameof(Amount));
      }

      private void CreateMinInvestmentValueSource()
      {
         // Without a follower item no source, no notice and no fees view model are created, and
         // MinInvestmentInAccountCurrency stays null.
         if (FollowerProvider?.Item == null)
         {
            return;
         }

         var follower = FollowerProvider.Item.NotNull();

         _minInvestmentValueSource = _minInvestmentValueSourceFactory.Create(follower.StrategyProvider, AccountSelectorViewModel);
         _minInvestmentValueSource.Invalidated += OnMinInvestmentValueSourceInvalidated;
         // Refreshed right away so the bound minimum reflects the new source without waiting for
         // its first invalidation.
         _minInvestmentInAccountCurrencyField.Refresh();

         var strategyProviderDetails = follower.StrategyProvider.Details;
         // The notice is shown only when details are loaded yet carry neither a minimum in the
         // account currency nor one in USD; if details are null, nothing is shown.
         if (strategyProviderDetails != null &&
             !strategyProviderDetails.MinInvestment.HasValue &&
             !strategyProviderDetails.MinInvestmentInUsd.HasValue)
         {
            // The warning text is formatted with the product name taken from the build
            // configuration.
            _popupNotificationFactory.CreateInformation(MobileStrings.MinInvestmentValueNotAvailable, String.Format(MobileStrings.MinInvestmentValueNotAvailable_WarningMessage, _buildConfiguration.ProductName))
                                     .Show();
         }

         // Fees are computed from the strategy provider, the min investment source and the
         // selected account's deposit asset name and digits sources.
         FeesViewModel = _startCopyingFeesViewModelFactory.Create(follower.StrategyProvider,
                                                                  _minInvestmentValueSource,
                                                                  AccountSelectorViewModel.SelectedAccountDepositAssetNameValueSource,
                                                                  AccountSelectorViewModel.SelectedAccountDepositAssetDigitsValueSource);
      }

      /// <summary>
      /// All conditions must hold: a follower item exists, the provider reports ready, there are no
      /// validation errors, the minimum stop loss is known and Amount is positive. For example,
      /// Amount 100 with a loaded stop loss and no errors allows execution, while Amount 0 or a
      /// null stop loss blocks it.
      /// </summary>
      private bool RestartCommandCanExecute()
      {
         return FollowerProvider?.Item != null &&
                ((IReadyStatusProviderBase)FollowerProvider).IsReady &&
                !HasErrors &&
                MinEquityStopLoss.HasValue &&
                Amount > decimal.Zero;
      }

      private async Task AddFundsAndRestartAsync()
      {
         // The whole restart, including resetting Amount to zero on success, runs inside the
         // amount validator's suppression scope, which the using block ends whether the call
         // succeeds, fails or throws.
         using (_restartCopyingAmountValidator.CreateValidationSuppressionScope())
         {
            var follower = FollowerProvider?.Item;
            // An unknown equity becomes 0 through GetValueOrDefault when passed to the service.
            decimal? balance = FollowerFormattedEquityValueSource?.RawValueSource.Value;
            ICIdTraderAccount account = AccountSelectorViewModel.SelectedAccount.Account;

            // NotNull is applied to the follower, deposit currency and stop loss because the
            // service takes non-null values; the can-execute check only ensured them at evaluation
            // time.
            var restartResult = await _restartCopyingService.AddFundsAndRestartCopyingAsync(follower.NotNull(),
                                                                                            Amount,
                                                                                            SelectedAccountDepositCurrency.NotNull(),
                                                                                            balance.GetValueOrDefault(),
                                                                                            ActionMenuLocation.ToAnalyticMethod(),
                                                                                            account,
                                                                                            MinEquityStopLoss.NotNull(),
                                                                                            CancellationToken.PublicToken)
                                                    .HandleCancellationForValueTypeResult();
            if (restartResult)
            {
               // On success the back stack is replaced so that going back lands on this follower's
               // details in the copy app.
               _navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithFollowerDetails(follower.Id));
               Amount = decimal.Zero;
            }
            else
            {
               // On failure available funds are reloaded without awaiting, with cancellation
               // handled on the returned task, so the next attempt validates against fresh funds.
               RefreshAvailableFundsAsync().HandleCancellation();
            }
         }
      }

      /// <summary>
      /// The base handling runs first, then the restart command re-checks HasErrors.
      /// </summary>
      protected override void OnErrorsChanged()
      {
         base.OnErrorsChanged();
         RestartCopyingCommand.RaiseCanExecuteChanged();
      }

      protected override void DisposeValidationViewModels()
      {
         // Each child is disposed and its field nulled so a later CreateValidationViewModels
         // starts from an empty state.
         if (WarningsViewModel != null)
         {
            WarningsViewModel?.Dispose();
            WarningsViewModel = null;
         }

         if (ErrorsViewModel != null)
         {
            // The errors view model is removed from validation before disposal so its errors no
            // longer count once it is gone.
            RemoveChildrenFromValidation(ErrorsViewModel);
            ErrorsViewModel?.Dispose();
            ErrorsViewModel = null;
         }

         // The validator is released last because the warnings and errors view models were built
         // on it.
         _canRestartCopyValidator?.Dispose();
         _canRestartCopyValidator = null;
      }


      #endregion


      #region Private Methods

      private void RaiseCommandCanExecuteChanged()
      {
         RestartCopyingCommand.RaiseCanExecuteChanged();
      }

      #endregion


      #region Commands

      public IAsyncMobileRelayCommandWithBusy RestartCopyingCommand { get; }
      public IMobileCommand OpenAmountTooltipCommand { get; }

      #endregion


      /// <summary>
      /// Releases commands, child fields, the validator and the stop-loss source, detaching its
      /// handler before disposal, and calls base.Dispose at the end.
      /// </summary>
      public override void Dispose()
      {
         RestartCopyingCommand.Dispose();
         OpenAmountTooltipCommand.Dispose();
         _restartCopyingFeesViewModelField.Dispose();
         _restartCopyingErrorsViewModelField.Dispose();
         _restartCopyingWarningsViewModelField.Dispose();

         _canRestartCopyValidator?.Dispose();
         _canRestartCopyValidator = null;

         if (_minEquityStopLossValueSource != null)
         {
            _minEquityStopLossValueSource.Invalidated -= RaiseCommandCanExecuteChanged;
            _minEquityStopLossValueSource.Dispose();
            _minEquityStopLossValueSource = null;
         }

         base.Dispose();
      }
   }

   /// <summary>
   /// Navigation parameter for this screen; the action menu location it carries is later turned
   /// into the analytic method sent with the restart request.
   /// </summary>
   public class RestartCopyingViewModelParameter : AddFundsViewModelParameter
   {
      #region Constructors

      /// <summary>
      /// Parameterless constructor; it leaves the follower and the action menu location to the base
      /// class defaults.
      /// </summary>
      public RestartCopyingViewModelParameter()
      {
      }

      public RestartCopyingViewModelParameter(IFollower follower, ActionMenuLocation actionMenuLocation) : base(follower, actionMenuLocation)
      {
      }

      #endregion
   }
}
