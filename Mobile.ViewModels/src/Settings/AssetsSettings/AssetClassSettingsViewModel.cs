/*
 * Presents one asset class's trading mode as a choice between units and lots, and writes the
 * chosen mode back into that class's settings. The selection lives in a thread-safe field whose
 * change callback performs the write. The picker command reads the options and the current
 * selection, then assigns the picked option to SelectedTradingOption. As a result, every change
 * goes through the same write-back, whether it comes from code or from the picker.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Account;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
    [Export(InstanceKind.Transient, typeof(IAssetClassSettingsViewModel))]
    public class AssetClassSettingsViewModel : ViewModel, IAssetClassSettingsViewModel
    {
        private readonly IMobileThreadSafeField<IListOptionViewModelWithValue<AssetClassTradingMode>> _selectedTriggerMethodField;

        public IReadOnlyCollection<IListOptionViewModelWithValue<AssetClassTradingMode>> AllowedTradingModes { get; }

        public IListOptionViewModelWithValue<AssetClassTradingMode> SelectedTradingOption
        {
            get => _selectedTriggerMethodField.Get();
            set => _selectedTriggerMethodField.Set(value, nameof(SelectedTradingOption));
        }

        public string Name { get; }
        public IMobileCommand SelectValueCommand { get; set; }

        public AssetClassSettingsViewModel(IAssetClass assetClass, 
            IAssetClassSettings assetClassSettings,
            AssetsSettingsMemento assetsSettingsMemento,
            ITradingAccountInfoRepository tradingAccountInfoRepository, 
            IPickerNavigationCommandFactory pickerNavigationCommandFactory,
            IListOptionViewModelsFactory listOptionViewModelsFactory)
        {
            // A null settings object, which the factory's settings service may return, is replaced
            // by settings built from the asset class, the memento and the account repository.
            if (assetClassSettings == null)
                assetClassSettings = new AssetClassSettings(assetClass, assetsSettingsMemento, tradingAccountInfoRepository);

            Name = assetClass.Name;

            // The options are fixed at exactly two. Their labels are passed as delegates that
            // return the localized strings, not as fixed text.
            AllowedTradingModes = new IListOptionViewModelWithValue<AssetClassTradingMode>[]
            {
                listOptionViewModelsFactory.Create(() => MobileStrings.Units, AssetClassTradingMode.Units, false),
                listOptionViewModelsFactory.Create(() => MobileStrings.LotsInPlural, AssetClassTradingMode.Lots, false),
            };

            // First throws InvalidOperationException when the stored mode is neither Units nor
            // Lots, so the settings must hold one of these two. The second delegate stores each
            // new selection's Value back into the settings.
            _selectedTriggerMethodField = MobileThreadSafeFields.CreateMutable(this, AllowedTradingModes.First(m => m.Value == assetClassSettings.TradingModeWithoutFakeSpreadBetting),
                latestValue => assetClassSettings.TradingModeWithoutFakeSpreadBetting = latestValue.Value);

            // The delegates give the picker its title, its options and the current choice. The
            // result setter routes through SelectedTradingOption, so picking also updates the
            // settings.
            SelectValueCommand = pickerNavigationCommandFactory.Create<IListOptionViewModelWithValue<AssetClassTradingMode>>(
                result => SelectedTradingOption = result,
                () => Name,
                () => AllowedTradingModes,
                () => SelectedTradingOption);
        }

        /// <summary>
        /// Only the field, the options and the command are disposed here. The settings object is
        /// left as it is.
        /// </summary>
        public void Dispose()
        {
            _selectedTriggerMethodField.Dispose();

            AllowedTradingModes.DisposeAll();
            SelectValueCommand.Dispose();
        }
    }
}
