/*
 * Collects the advanced options of account creation: leverage, account arrangement type (hedging
 * or netting), swap-free flag, and whether the section is expanded. Starting values come from the
 * ICreateAccountPropertiesStorage, the default leverage provider and the settings. Each later
 * change is written back to that storage, and changes other than the expanded state also raise
 * ValueChanged. When the leverage value source is invalidated, the leverage list is rebuilt and
 * the selection is reset to a default. Broker configuration changes only refresh the swap-free
 * availability. Dispose removes both event subscriptions and disposes the fields, commands and
 * arrangement options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Parameters;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using AllowedAccountType = Core.GuiSettings.Model.AccountCreation.AccountType;

namespace Mobile.ViewModels.CreateAccount
{
    public sealed class AdvancedAccountSettingsViewModel : ViewModel, IAdvancedAccountSettingsViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isExpandedField;
        private readonly ICalculatedField<bool> _isSwapFreeEnabledField;
        private readonly IMobileThreadSafeField<bool> _isSwapFreeField;
        private readonly IMobileThreadSafeField<LeverageViewModel> _leverageField;
        private readonly ICalculatedField<IEnumerable<LeverageViewModel>> _leveragesField;
        private readonly IValueSource<int[]> _leveragesValueSource;
        private readonly ICreateAccountPropertiesStorage _propertiesStorage;
        private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<AccountArrangementType>> _selectedAccountArrangementTypeField;
        private readonly ICreateAccountSettings _settings;
        private readonly IBrokerConfigurationRepository _brokerConfigurationRepository;
        private readonly ICreateAccountDefaultLeverageProvider _createAccountDefaultLeverageProvider;

        public AdvancedAccountSettingsViewModel(ICreateAccountSettings createAccountSettings,
            IValueSource<int[]> leveragesValueSource,
            ICreateAccountPropertiesStorage propertiesStorage,
            IBrokerConfigurationRepository brokerConfigurationRepository,
            ICreateAccountDefaultLeverageProvider createAccountDefaultLeverageProvider,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IListOptionViewModelsFactory listOptionViewModelsFactory,
            IMobileRelayCommandFactory relayCommandFactory)
        {
            _settings = createAccountSettings;
            _leveragesValueSource = leveragesValueSource;
            _propertiesStorage = propertiesStorage;

            _brokerConfigurationRepository = brokerConfigurationRepository;
            _createAccountDefaultLeverageProvider = createAccountDefaultLeverageProvider;

            var accountArrangements = new List<IListOptionViewModelWithValue<AccountArrangementType>>();

            // Hedging is added before Netting, so when both are allowed and storage holds no
            // matching type, the fallback in GetDefaultAccountArrangementType picks Hedging.
            if (_settings.AllowedAccountTypes is AllowedAccountType.Both or AllowedAccountType.Hedging)
                accountArrangements.Add(listOptionViewModelsFactory.Create(() => MobileStrings.HedgingDefault, AccountArrangementType.Hedging));
            if (_settings.AllowedAccountTypes is AllowedAccountType.Both or AllowedAccountType.Netting)
                accountArrangements.Add(listOptionViewModelsFactory.Create(() => MobileStrings.Netting, AccountArrangementType.Netting));

            // Must be assigned before _selectedAccountArrangementTypeField is created, because
            // GetDefaultAccountArrangementType reads AccountArrangements.
            AccountArrangements = accountArrangements;

            // With a single allowed type there is nothing to choose, so the picker is shown only
            // for Both.
            IsAccountArrangementTypeVisible = _settings.AllowedAccountTypes is AllowedAccountType.Both;

            // Created before _leverageField because GetDefaultLeverageViewModel reads Leverages,
            // which goes through this field.
            _leveragesField = CalculatedFields.CreateCalculatedField(this, nameof(Leverages), CalculateLeverages);
            _leverageField = MobileThreadSafeFields.CreateMutable(this, GetDefaultLeverageViewModel(), OnLeverageChanged);

            _isSwapFreeField = MobileThreadSafeFields.CreateMutable(this, _propertiesStorage.IsSwapFree, OnIsSwapFreeChanged);
            // Reads the current broker configuration on each refresh;
            // OnCurrentBrokerConfigurationChanged triggers that refresh.
            _isSwapFreeEnabledField = CalculatedFields.CreateCalculatedField(this, nameof(IsSwapFreeEnabled), () => _brokerConfigurationRepository.CurrentBrokerConfiguration.IsSwapFreeEnabled);

            _selectedAccountArrangementTypeField =
                MobileThreadSafeFields.CreateMutable(this, GetDefaultAccountArrangementType(), OnAccountArrangementTypeChanged);

            SelectAccountArrangementTypeCommand = pickerNavigationCommandFactory.Create(result => SelectedAccountArrangementType = result,
                () => MobileStrings.AccountType, () => AccountArrangements, () => SelectedAccountArrangementType);

            // Subscribed after _leverageField exists, since the handler reassigns Leverage.
            _leveragesValueSource.Invalidated += OnLeveragesCollectionChanged;
            _isExpandedField = MobileThreadSafeFields.CreateMutable(this, _propertiesStorage.AreAdvancedSettingsExpanded,
                OnIsExpandedChanged);

            ToggleIsExpandedCommand = relayCommandFactory.Create(ToggleIsExpanded);
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged += OnCurrentBrokerConfigurationChanged;
        }

        public bool IsExpanded
        {
            get => _isExpandedField.Get();
            private set => _isExpandedField.Set(value, nameof(IsExpanded));
        }

        public IMobileCommand ToggleIsExpandedCommand { get; }

        public IMobileCommand SelectAccountArrangementTypeCommand { get; }

        public event Action ValueChanged;

        public IEnumerable<LeverageViewModel> Leverages => _leveragesField.Value;

        public LeverageViewModel Leverage
        {
            get => _leverageField.Get();
            set => _leverageField.Set(value, nameof(Leverage));
        }

        public IEnumerable<IListOptionViewModelWithValue<AccountArrangementType>> AccountArrangements { get; }

        public IListOptionViewModelWithValue<AccountArrangementType> SelectedAccountArrangementType
        {
            get => _selectedAccountArrangementTypeField.Get();
            set => _selectedAccountArrangementTypeField.Set(value, nameof(SelectedAccountArrangementType));
        }

        public bool IsAccountArrangementTypeVisible { get; }

        public bool IsSwapFree
        {
            get => _isSwapFreeField.Get();
            set => _isSwapFreeField.Set(value, nameof(IsSwapFree));
        }

        public bool IsSwapFreeEnabled => _isSwapFreeEnabledField.Value;

        private void OnCurrentBrokerConfigurationChanged()
        {
            _isSwapFreeEnabledField.Refresh();
        }

        /// <summary>
        /// Takes the option whose value matches the stored type, otherwise the first option; First
        /// throws if no option was added.
        /// </summary>
        private IListOptionViewModelWithValue<AccountArrangementType> GetDefaultAccountArrangementType() =>
            AccountArrangements.SingleOrDefault(a => a.Value == _propertiesStorage.AccountArrangementType) ?? AccountArrangements.First();

        /// <summary>
        /// Only persists the state; unlike the other handlers it does not raise ValueChanged.
        /// </summary>
        private void OnIsExpandedChanged(bool latestValue) => _propertiesStorage.AreAdvancedSettingsExpanded = latestValue;

        private void ToggleIsExpanded() => IsExpanded = !IsExpanded;

        private void OnLeverageChanged(LeverageViewModel latestValue)
        {
            // The checked conversion throws OverflowException instead of wrapping if the value
            // does not fit in an int.
            _propertiesStorage.Leverage = checked((int)latestValue.Value);
            ValueChanged.Raise();
        }

        private void OnAccountArrangementTypeChanged(IListOptionViewModelWithValue<AccountArrangementType> latestValue)
        {
            _propertiesStorage.AccountArrangementType = latestValue.Value;
            ValueChanged.Raise();
        }

        private void OnLeveragesCollectionChanged()
        {
            // Refresh runs first so that GetDefaultLeverageViewModel searches the new list rather
            // than the old one.
            _leveragesField.Refresh();
            Leverage = GetDefaultLeverageViewModel();
        }

        /// <summary>
        /// The source order is reversed, so a source of [1, 50, 100] yields items 100, 50, 1;
        /// ToArray builds the items once per refresh.
        /// </summary>
        private IEnumerable<LeverageViewModel> CalculateLeverages() => _leveragesValueSource.Value.Reverse().Select(i => new LeverageViewModel(i)).ToArray();

        private void OnIsSwapFreeChanged(bool latestValue)
        {
            _propertiesStorage.IsSwapFree = latestValue;
            ValueChanged.Raise();
        }

        /// <summary>
        /// Tries, in order: the provider's leverage in the list, the settings default (created
        /// outright when the list is empty), the first list item, then 1. Example: list 500, 100,
        /// 50 with provider 200 and default 100 returns the existing 100 item.
        /// </summary>
        private LeverageViewModel GetDefaultLeverageViewModel()
        {
            var leverage = _createAccountDefaultLeverageProvider.Leverage;
            var leverageViewModel = Leverages.FirstOrDefault(l => l.Value == leverage);
            if (leverageViewModel is not null)
                return leverageViewModel;

            if (_settings.DefaultLeverage > 0)
            {
                if (!Leverages.Any())
                    return new LeverageViewModel(_settings.DefaultLeverage);

                var defaultLeverageViewModel = Leverages.FirstOrDefault(l => l.Value == _settings.DefaultLeverage);
                if (defaultLeverageViewModel is not null)
                    return defaultLeverageViewModel;
            }

            // Reached when DefaultLeverage is zero or negative, or when neither value is in a
            // non-empty list.
            return Leverages.Any() ? Leverages.First() : new LeverageViewModel(1);
        }

        public void Dispose()
        {
            _brokerConfigurationRepository.CurrentBrokerConfigurationChanged -= OnCurrentBrokerConfigurationChanged;
            _leveragesValueSource.Invalidated -= OnLeveragesCollectionChanged;

            _leverageField.Dispose();
            _selectedAccountArrangementTypeField.Dispose();
            _isSwapFreeField.Dispose();
            _isExpandedField.Dispose();

            SelectAccountArrangementTypeCommand.Dispose();
            ToggleIsExpandedCommand.Dispose();

            // The arrangement options were created by this instance, so it disposes them here.
            AccountArrangements.DisposeAll();
        }
    }
}
