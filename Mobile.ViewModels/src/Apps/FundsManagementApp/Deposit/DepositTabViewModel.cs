/*
 * Hosts the deposit tab. It owns a live and a demo deposit child view model and exposes the
 * current trading account's environment type so that either child can be shown. Only the demo
 * child is registered for validation propagation, while CanGoBack and the back interaction are
 * delegated to the live child. The environment type is a calculated field that is refreshed when
 * the trading account info raises Updated. Dispose removes that subscription and disposes both
 * children.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Core.Binding.Interaction;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.FundsManagementApp.Deposit
{
    [Export(InstanceKind.PerRequest, "FundsManagement", typeof(IDepositTabViewModel), typeof(DepositTabViewModel))]
    public sealed class DepositTabViewModel : ViewModelWithPropagatedValidation, IDepositTabViewModel
    {
        private readonly ICalculatedField<EnvironmentType> _environmentTypeField;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public DepositTabViewModel(
            IFactory<IDepositLiveViewModel> depositLiveViewModelFactory,
            IFactory<IDepositDemoViewModel> depositDemoViewModelFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            IValidationAdapterFactory validationAdapterFactory
        ) : base(validationAdapterFactory)
        {
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            DepositLiveViewModel = depositLiveViewModelFactory.Create();
            DepositDemoViewModel = depositDemoViewModelFactory.Create();
            // Only the demo child is added for validation here; the live child is not registered
            // by this class.
            AddChildrenForValidation(DepositDemoViewModel);

            // Reads the account type again on each refresh, which is triggered only by
            // OnTradingAccountInfoUpdated.
            _environmentTypeField = CalculatedFields.CreateCalculatedField(
                this, nameof(EnvironmentType), () => tradingAccountInfoRepository.TradingAccountInfo.Type);

            _tradingAccountInfoRepository.TradingAccountInfo.Updated += OnTradingAccountInfoUpdated;
        }

        public EnvironmentType EnvironmentType => _environmentTypeField.Value;

        public string AnalyticScreenId => nameof(DepositTabViewModel);

        public string Title => MobileStrings.DepositAsVerb;

        /// <summary>
        /// Always null, so this tab shows no info message.
        /// </summary>
        public string? TabInfoMessage => null;

        /// <summary>
        /// A shared empty array, because this tab has no toolbar items.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
            = Array.Empty<IToolbarItemViewModel>();

        public IDepositLiveViewModel DepositLiveViewModel { get; }

        public IDepositDemoViewModel DepositDemoViewModel { get; }

        /// <summary>
        /// Reads and writes both go to the live child, so the back state reflects only the live
        /// deposit flow.
        /// </summary>
        public bool CanGoBack
        {
            get => DepositLiveViewModel.CanGoBack;
            set => DepositLiveViewModel.CanGoBack = value;
        }

        public IViewInteraction GoBackViewInteraction => DepositLiveViewModel.GoBackViewInteraction;

        private void OnTradingAccountInfoUpdated() => _environmentTypeField.Refresh();

        /// <summary>
        /// The event is removed first so that no refresh runs during teardown; the children are
        /// disposed next and the base class last.
        /// </summary>
        public override void Dispose()
        {
            _tradingAccountInfoRepository.TradingAccountInfo.Updated -= OnTradingAccountInfoUpdated;
            DepositLiveViewModel.Dispose();
            DepositDemoViewModel.Dispose();
            base.Dispose();
        }
    }
}
