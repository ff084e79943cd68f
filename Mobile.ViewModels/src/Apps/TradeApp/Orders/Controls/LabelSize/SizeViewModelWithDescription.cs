/*
 * Wraps a size editor built for a size and symbol context and adds two localized labels based on
 * the editor's current size kind. One is the size name (quantity, volume or size) and one is the
 * unit description (lots, stakes, measurement units or deposit asset). Both are calculated fields
 * refreshed when the editor's kind value source is invalidated or when the culture changes. The
 * inner editor is a validation child, so its errors surface on this model. Dispose undoes both
 * subscriptions and disposes the inner editor before the base.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Sizes;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize
{
    [Export(
        InstanceKind.MultiInstancePerCompositionContainer,
        typeof(ISizeViewModelWithDescription))]
    public class SizeViewModelWithDescription :
        ViewModelWithPropagatedValidation,
        ISizeViewModelWithDescription,
        ICurrentCultureChangedListener
    {
        private readonly IBrokerSpecificStringsProvider _brokerSpecificStringsProvider;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IQuickTradeService _quickTradeService;
        private readonly ICalculatedField<string> _sizeKindDescriptionField;
        private readonly ICalculatedField<string> _sizeNameField;
        private readonly ISymbolContext _symbolContext;
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

        public SizeViewModelWithDescription(
            ISizeContext sizeContext,
            ISymbolContext symbolContext,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            ISizeViewModelFactory sizeViewModelFactory,
            IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
            IQuickTradeService quickTradeService,
            ICurrentCultureService currentCultureService,
            IValidationAdapterFactory validationAdapterFactory) : base(validationAdapterFactory)
        {
            _symbolContext = symbolContext;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _quickTradeService = quickTradeService;
            _currentCultureService = currentCultureService;
            _brokerSpecificStringsProvider = brokerSpecificStringsProvider;

            // This instance creates the inner editor and owns it, so Dispose must dispose it.
            SizeViewModel = sizeViewModelFactory.Create(sizeContext, symbolContext);
            SizeViewModel.Kind.ValueSourceInvalidated += OnSizeKindValueSourceInvalidated;
            // Registers the editor so its validation state propagates up through this model.
            AddChildrenForValidation(SizeViewModel);

            _sizeKindDescriptionField = CalculatedFields
                .CreateCalculatedField<string>(this, nameof(SizeKindDescription), CalculateSizeKindDescription);

            _sizeNameField = CalculatedFields.CreateCalculatedField<string>(this, nameof(SizeName), CalculateSizeName);

            // The culture listener is registered after both fields exist, because
            // OnCurrentCultureChanged refreshes them.
            _currentCultureService.CurrentCultureChangedEvent.AddListener(this, true);
        }

        /// <summary>
        /// Both labels come from localized resources, so a culture switch must recalculate them.
        /// </summary>
        public void OnCurrentCultureChanged()
        {
            _sizeNameField.Refresh();
            _sizeKindDescriptionField.Refresh();
        }

        public ISizeViewModel SizeViewModel { get; }

        public string SizeName => _sizeNameField.Value;

        public string SizeKindDescription => _sizeKindDescriptionField.Value;

        /// <summary>
        /// Runs when the size kind changes, since both labels are chosen by the kind.
        /// </summary>
        private void OnSizeKindValueSourceInvalidated()
        {
            _sizeKindDescriptionField.Refresh();
            _sizeNameField.Refresh();
        }

        /// <summary>
        /// Maps the size kind to the unit label shown beside the size. Any kind outside the four
        /// handled values throws.
        /// </summary>
        private string CalculateSizeKindDescription()
        {
            switch (SizeViewModel.Kind.Value)
            {
                case UISizeKind.Lot:
                    return MobileStrings.LotsInPlural;
                case UISizeKind.Stake:
                    return MobileStrings.Stakes;
                case UISizeKind.Volume:
                    // With quick trade enabled, the symbol's own measurement units replace the
                    // generic "units" text. The flag is read only when the field recalculates,
                    // which happens on a kind or culture change.
                    return _quickTradeService.IsQuickTradeEnabled
                        ? _symbolContext.Value.MeasurementUnits
                        : MobileStrings.Units;
                case UISizeKind.Amount:
                    // If the account has no deposit asset, this yields an empty string rather than
                    // null.
                    return _tradingAccountInfoRepository.TradingAccountInfo.GetDepositAssetOrNull()?.DisplayName ??
                        string.Empty;
                default:
                    throw new ArgumentOutOfRangeException("Unknown value of UISizeKind enum.");
            }
        }

        /// <summary>
        /// Lot and Stake both use the broker-specific quantity label. Volume uses the broker volume
        /// label, and Amount uses the generic "size" text.
        /// </summary>
        private string CalculateSizeName()
        {
            switch (SizeViewModel.Kind.Value)
            {
                case UISizeKind.Lot:
                    return _brokerSpecificStringsProvider.Quantity;
                case UISizeKind.Stake:
                    return _brokerSpecificStringsProvider.Quantity;
                case UISizeKind.Volume:
                    return _brokerSpecificStringsProvider.Volume;
                case UISizeKind.Amount:
                    return MobileStrings.Size;
                default:
                    throw new ArgumentOutOfRangeException("Unknown value of UISizeKind enum.");
            }
        }

        /// <summary>
        /// Handlers are removed before the editor is disposed, so no refresh can run against a
        /// disposed editor.
        /// </summary>
        public override void Dispose()
        {
            SizeViewModel.Kind.ValueSourceInvalidated -= OnSizeKindValueSourceInvalidated;

            SizeViewModel.Dispose();
            _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

            base.Dispose();
        }

    }
}
