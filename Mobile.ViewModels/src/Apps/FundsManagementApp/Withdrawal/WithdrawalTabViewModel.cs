/*
 * Withdrawal tab that creates a demo and a live withdrawal view model, disposes both with itself,
 * and exposes the current account's environment type alongside them. Only the demo child is
 * registered for validation, so only its errors propagate to the tab. The environment type is a
 * calculated field refreshed whenever the trading account info updates. CanGoBack is a mutable
 * flag that starts false, and the tab has no toolbar items and no info message.
 */
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal
{
    [Export(InstanceKind.PerResolve, "FundsManagement", typeof(IWithdrawalTabViewModel))]
    public sealed class WithdrawalTabViewModel : ViewModelWithPropagatedValidation, IWithdrawalTabViewModel
    {
        private readonly IMobileThreadSafeField<bool> _canGoBack;
        private readonly ICalculatedField<EnvironmentType> _environmentTypeField;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public WithdrawalTabViewModel(IFactory<IWithdrawalDemoViewModel> withdrawalDemoViewModelFactory, IFactory<IWithdrawalLiveViewModel> withdrawalLiveViewModelFactory, ITradingAccountInfoRepository tradingAccountInfoRepository, IValidationAdapterFactory validationAdapterFactory, IFactory<IViewInteraction> goBackViewInteractionFactory)
            : base(validationAdapterFactory)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;

            WithdrawalDemoViewModel = withdrawalDemoViewModelFactory.Create();
            WithdrawalLiveViewModel = withdrawalLiveViewModelFactory.Create();
            // Only the demo child is added, so the live child's state never contributes to this
            // tab's validation errors.
            AddChildrenForValidation(WithdrawalDemoViewModel);

            // Refreshed from OnTradingAccountInfoUpdated; the subscription on the next line is
            // removed in Dispose.
            _environmentTypeField = this.CreateCalculatedField(nameof(EnvironmentType), () => tradingAccountInfoRepository.TradingAccountInfo.Type);
            _tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountInfoUpdated;

            GoBackViewInteraction = goBackViewInteractionFactory.Create();

            // Starts false and changes only through the CanGoBack setter, which raises the change
            // notification for the property.
            _canGoBack = MobileThreadSafeFields.CreateMutable<bool>(this, false);
        }

        public string AnalyticScreenId => "WithdrawalTabViewModel";

        public string Title => MobileStrings.WithdrawalAsVerb;

        public string? TabInfoMessage => null;

        public IWithdrawalLiveViewModel WithdrawalLiveViewModel { get; }
        public IWithdrawalDemoViewModel WithdrawalDemoViewModel { get; }

        /// <summary>
        /// A shared empty array, so the tab shows no toolbar items.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        public EnvironmentType EnvironmentType => _environmentTypeField.Value;

        public bool CanGoBack
        {
            get => _canGoBack.Get();
            set => _canGoBack.Set(value, nameof(CanGoBack));
        }

        public IViewInteraction GoBackViewInteraction { get; }

        private void OnTradingAccountInfoUpdated()
        {
            _environmentTypeField.Refresh();
        }

        /// <summary>
        /// Unsubscribes first so no refresh runs during teardown, then disposes both children it
        /// created and the flag field before the base.
        /// </summary>
        public override void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            WithdrawalLiveViewModel.Dispose();
            WithdrawalDemoViewModel.Dispose();
            _canGoBack.Dispose();
            base.Dispose();
        }
    }
}
