/*
 * Runs the form for creating one price alert on the current symbol. The form holds five observable
 * fields: spot price, quote side, condition, comment and popup flag. The first three are kept in
 * sync both ways with a shared price-alert price context, and a chart prototype built from that
 * context highlights the pending alert. When the symbol changes, the digits, the pip size and a
 * suggested price are refreshed; if the symbol is not ready yet, the price update waits for its
 * readiness event. The create command is blocked by validation errors and by the shared-account
 * flag. On success the screen closes or jumps to the alerts tab; on failure a message box is
 * shown.
 */
#nullable disable
using System;
using Core.Container;
using Core.Tools.Cancellation;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.CId.EmailAlerts.PriceAlerts;
using Mobile.Domain.Context;
using Mobile.Domain.Extensions;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.SymbolSelector;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using LocalizedStrings = Mobile.LocalizedStrings.MobileStrings;

public class CreateNewAlertContentViewModel : ViewModelWithValidation, ICreateNewAlertContentViewModel
{
    /// <summary>
    /// These defaults seed both the fields and the price context in the constructor, so the form
    /// and the chart prototype start from the same condition and quote side.
    /// </summary>
    private const ConditionType DefaultCondition = ConditionType.Above;
    private const SpotPriceType DefaultSpotPriceType = SpotPriceType.Bid;
    private readonly ICalculatedField<bool> _accountIsSharedWithMeField;
    private readonly IAnalyticService _analyticService;
    private readonly ICloseScreenService _closeScreenService;
    private readonly IMobileThreadSafeField<string> _comment;
    private readonly IMobileThreadSafeField<ConditionType> _conditionType;
    private readonly CreateNewPriceAlertMemento _createNewPriceAlertMemento;
    private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
    private readonly IDialogService _dialogService;
    private readonly ICalculatedField<int> _digits;
    private readonly IHighlightedChartPriceScrollableItemsRepository _highlightedChartPriceScrollableItemsRepository;
    private readonly INavigationService _navigationService;
    private readonly CreateNewAlertViewNavigationSource _navigationSource;
    private readonly ICalculatedField<decimal> _pipSize;
    private readonly IPriceAlertPriceContext _priceAlertPriceContext;
    private readonly IPriceAlertPrototype _priceAlertPrototype;
    private readonly IPriceAlertService _priceAlertService;
    private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
    private readonly IMobileThreadSafeField<bool> _showPopup;
    private readonly bool _showPriceAlertsTabWhenAlertCreated;
    private readonly IMobileThreadSafeField<decimal> _spotPrice;
    private readonly IMobileThreadSafeField<SpotPriceType> _spotPriceType;
    private readonly ISymbolContext _symbolContext;
    private readonly ITabletFullScreenChartContext _tabletFullScreenChartContext;
    /// <summary>
    /// This token is replaced on every create call, and the previous one is cancelled, so only the
    /// newest request's result is acted on.
    /// </summary>
    private IPrivateCancellationToken _createAlertCommandCancellationToken;
    /// <summary>
    /// Set when UpdateSpotPrice met a symbol that was not ready. OnSymbolContextIsReadyChanged uses
    /// it to retry exactly once that symbol becomes ready.
    /// </summary>
    private bool _needToUpdateSpotPrice;
    /// <summary>
    /// The order of steps matters here. The context's condition and quote type are assigned before
    /// its change events are subscribed, so those assignments do not echo back into the fields.
    /// UpdateSpotPrice runs after the subscriptions, so the suggested price reaches the context.
    /// The prototype is then built from a context that already holds condition, quote type and
    /// price, and the chart selects it for the current symbol.
    /// </summary>
    public CreateNewAlertContentViewModel(bool showPriceAlertsTabWhenAlertCreated, ICloseScreenService closeScreenService, CreateNewAlertViewNavigationSource navigationSource, IFactory<ISymbolContext, ISymbolSelectorViewModelWithQuotes> symbolSelectorViewModelFactory, ICreateNewAlertContentViewModelValidator createNewAlertContentViewModelValidator, IPriceAlertService priceAlertService, CreateNewPriceAlertMemento createNewPriceAlertMemento, ISymbolContext symbolContext, INavigationCommandFactory navigationCommandFactory, IDialogService dialogService, INavigationService navigationService, IAnalyticService analyticService, IPrivateCancellationTokenFactory privateCancellationTokenFactory, IPriceAlertPriceContext priceAlertPriceContext, ITabletFullScreenChartContext tabletFullScreenChartContext, IHighlightedChartPriceScrollableItemsRepository highlightedChartPriceScrollableItemsRepository, IFactory<IPriceAlertPriceContext, ISymbolContext, IPriceAlertPrototype> priceAlertPrototypeFactory, IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory, IValidationAdapterFactory validationAdapterFactory)
        : base(createNewAlertContentViewModelValidator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
    {
        _showPriceAlertsTabWhenAlertCreated = showPriceAlertsTabWhenAlertCreated;
        _navigationSource = navigationSource;
        _priceAlertService = priceAlertService;
        _createNewPriceAlertMemento = createNewPriceAlertMemento;
        _symbolContext = symbolContext;
        _closeScreenService = closeScreenService;
        _dialogService = dialogService;
        _navigationService = navigationService;
        _analyticService = analyticService;
        _privateCancellationTokenFactory = privateCancellationTokenFactory;
        _priceAlertPriceContext = priceAlertPriceContext;
        _tabletFullScreenChartContext = tabletFullScreenChartContext;
        _highlightedChartPriceScrollableItemsRepository = highlightedChartPriceScrollableItemsRepository;
        _spotPriceType = MobileThreadSafeFields.CreateMutable<SpotPriceType>(this, initialValue: DefaultSpotPriceType, OnSpotPriceTypeChanged);
        _conditionType = MobileThreadSafeFields.CreateMutable<ConditionType>(this, initialValue: DefaultCondition, OnConditionTypeChanged);
        // Falls back to zero, as Digits does, when the context has no symbol. Both values are
        // refreshed on every symbol change.
        _pipSize = CalculatedFields.CreateCalculatedField(this, "PipSize", () => _symbolContext.Value?.DigitsInfo.PipSize ?? decimal.Zero);
        _digits = CalculatedFields.CreateCalculatedField(this, "Digits", () => _symbolContext.Value?.DigitsInfo.Digits ?? 0);
        // Starts from the memento's stored choice, and OnShowPopupChanged writes each change back,
        // so the preference carries over to the next alert.
        _showPopup = MobileThreadSafeFields.CreateMutable<bool>(this, initialValue: _createNewPriceAlertMemento.ShowPopup, OnShowPopupChanged);
        _spotPrice = MobileThreadSafeFields.CreateMutable<decimal>(this, OnSpotPriceChanged);
        _comment = MobileThreadSafeFields.CreateMutable<string>(this);
        SymbolSelectorViewModel = symbolSelectorViewModelFactory.Create(symbolContext);
        _currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();
        _currentAccountIsSharedWithMeValueSource.Invalidated += OnCurrentAccountIsSharedWithMeChanged;
        // Only an explicit true counts. A null or false value from the source both show as false.
        _accountIsSharedWithMeField = CalculatedFields.CreateCalculatedField(this, "AccountIsSharedWithMe", () => _currentAccountIsSharedWithMeValueSource.Value == true);
        _symbolContext.ValueChanged += OnSymbolContextSymbolChanged;
        _symbolContext.IsReadyChanged += OnSymbolContextIsReadyChanged;
        _priceAlertPriceContext.ConditionType = DefaultCondition;
        _priceAlertPriceContext.QuoteType = ConvertToQuoteType(DefaultSpotPriceType);
        _priceAlertPriceContext.PriceChanged += OnAlertContextPriceChanged;
        _priceAlertPriceContext.QuoteTypeChanged += OnAlertContextQuoteTypeChanged;
        _priceAlertPriceContext.ConditionTypeChanged += OnAlertContextConditionChanged;
        CreateAlertCommand = navigationCommandFactory.Create(CreateAlert, CanCreateAlert);
        UpdateSpotPrice();
        RefreshErrors();
        _priceAlertPrototype = priceAlertPrototypeFactory.Create(_priceAlertPriceContext, _symbolContext);
        _highlightedChartPriceScrollableItemsRepository.Add(_priceAlertPrototype);
        _tabletFullScreenChartContext.SelectItem(_symbolContext.Value, _priceAlertPrototype);
    }
    public decimal PipSize => _pipSize.Value;
    public int Digits => _digits.Value;
    public bool AccountIsSharedWithMe => _accountIsSharedWithMeField.Value;
    public ISymbolSelectorViewModelWithQuotes SymbolSelectorViewModel { get; }
    public SpotPriceType SpotPriceType
    {
        get => _spotPriceType.Get();
        set => _spotPriceType.Set(value, "SpotPriceType");
    }
    public ConditionType ConditionType
    {
        get => _conditionType.Get();
        set => _conditionType.Set(value, "ConditionType");
    }
    public bool ShowPopup
    {
        get => _showPopup.Get();
        set => _showPopup.Set(value, "ShowPopup");
    }
    public string Comment
    {
        get => _comment.Get();
        set => _comment.Set(value, "Comment");
    }
    public int CommentMaxLength => 100;
    public INavigationCommand CreateAlertCommand { get; }
    public decimal SpotPrice
    {
        get => _spotPrice.Get();
        set => _spotPrice.Set(value, "SpotPrice");
    }
    private void OnCurrentAccountIsSharedWithMeChanged()
    {
        // A change in sharing affects the command's enabled state, the validation errors and the
        // displayed flag, so all three are refreshed.
        CreateAlertCommand.RaiseCanExecuteChanged();
        RefreshErrors();
        _accountIsSharedWithMeField.Refresh();
    }
    /// <summary>
    /// Requires the value source to report false explicitly. While its value is still null, the
    /// command stays disabled, even though AccountIsSharedWithMe shows false.
    /// </summary>
    private bool CanCreateAlert() => !HasErrors && _currentAccountIsSharedWithMeValueSource.Value == false;
    protected override void OnErrorsChanged()
    {
        base.OnErrorsChanged();
        // CanCreateAlert depends on HasErrors, so every change in the errors must re-query the
        // command.
        CreateAlertCommand.RaiseCanExecuteChanged();
    }
    private void OnSpotPriceTypeChanged() => _priceAlertPriceContext.QuoteType = ConvertToQuoteType(SpotPriceType);
    /// <summary>
    /// Bid maps to Bid, and every other spot price type maps to Offer.
    /// </summary>
    private static QuoteType ConvertToQuoteType(SpotPriceType spotPriceType)
    {
        return spotPriceType != SpotPriceType.Bid ? QuoteType.Offer : QuoteType.Bid;
    }
    private void OnConditionTypeChanged() => _priceAlertPriceContext.ConditionType = ConditionType;
    private void OnSpotPriceChanged() => _priceAlertPriceContext.Price = SpotPrice;
    private void OnAlertContextConditionChanged() => ConditionType = _priceAlertPriceContext.ConditionType;
    /// <summary>
    /// This is the inverse mapping: a Bid quote gives Bid, and any other quote type gives Offer.
    /// </summary>
    private void OnAlertContextQuoteTypeChanged() => SpotPriceType = _priceAlertPriceContext.QuoteType == QuoteType.Bid ? SpotPriceType.Bid : SpotPriceType.Offer;
    private void OnAlertContextPriceChanged() => SpotPrice = _priceAlertPriceContext.Price;
    private void OnShowPopupChanged(bool latestValue) => _createNewPriceAlertMemento.ShowPopup = latestValue;
    private void OnSymbolContextIsReadyChanged()
    {
        if (_needToUpdateSpotPrice)
        {
            UpdateSpotPrice();
        }
    }
    /// <summary>
    /// The prototype is re-selected on the chart for the new symbol. Then the suggested price is
    /// recomputed, which replaces any price the user had entered.
    /// </summary>
    private void OnSymbolContextSymbolChanged()
    {
        _tabletFullScreenChartContext.SelectItem(_symbolContext.Value, _priceAlertPrototype);
        _digits.Refresh();
        _pipSize.Refresh();
        UpdateSpotPrice();
    }
    /// <summary>
    /// Suggests one pip above the current ask. For example, an ask of 1.10500 with a pip size of
    /// 0.0001 gives 1.10510. A missing ask counts as zero, so the suggestion becomes the pip size
    /// alone. If the symbol is not ready, nothing is set, and the flag defers the update.
    /// </summary>
    private void UpdateSpotPrice()
    {
        ISymbol symbol = _symbolContext.Value;
        if (!symbol.IsReady)
        {
            _needToUpdateSpotPrice = true;
            return;
        }
        _needToUpdateSpotPrice = false;
        SpotPrice = (symbol.Ask?.Value ?? decimal.Zero) + symbol.DigitsInfo.PipSize;
    }
    /// <summary>
    /// This is async void, so repeated taps can overlap. Each call cancels the previous token, and
    /// it keeps its own token in a local variable. The cancellation check after the await therefore
    /// refers to this call's token, even if a later call has already replaced the field.
    /// </summary>
    private async void CreateAlert()
    {
        _createAlertCommandCancellationToken?.Cancel();
        _createAlertCommandCancellationToken = _privateCancellationTokenFactory.Create();
        IPrivateCancellationToken cancellationToken = _createAlertCommandCancellationToken;
        // Validation is re-run here, so the request is never sent with stale or unchecked input.
        RefreshErrors();
        if (HasErrors)
        {
            return;
        }
        // The quote side is mapped inline with the same Bid-or-Offer rule as ConvertToQuoteType. A
        // returned id means success; a null id falls through to the message box.
        long? priceAlertId = await _priceAlertService.AddPriceAlertAsync(_symbolContext.Value.Name, SpotPriceType == SpotPriceType.Bid ? QuoteType.Bid : QuoteType.Offer, ConditionType, SpotPrice, Comment, ShowPopup, _createAlertCommandCancellationToken.PublicToken).HandleCancellationForValueTypeResult();
        if (cancellationToken.IsCanceled)
        {
            return;
        }
        if (priceAlertId.HasValue)
        {
            Close();
        }
        else
        {
            await _dialogService.ShowMessageBoxAsync(LocalizedStrings.CreatePriceAlert, LocalizedStrings.CreateAlert_Message, LocalizedStrings.OK, cancellationToken.PublicToken);
        }
        // Runs after either outcome. In the failure path it runs only once the message box has
        // been dismissed.
        TrackAnalytic();
    }
    private void TrackAnalytic()
    {
        // The value stays "mainMenu" for any navigation source other than the two price-alert
        // tabs.
        string navigationSourceValue = "mainMenu";
        switch (_navigationSource)
        {
        case CreateNewAlertViewNavigationSource.MainPriceAlertTab:
            navigationSourceValue = "priceAlerts";
            break;
        case CreateNewAlertViewNavigationSource.SymbolPriceAlertTab:
            navigationSourceValue = "symbolPriceAlerts";
            break;
        }
        _analyticService.Track(new PriceAlertCreatedAnalyticEvent(navigationSourceValue, _symbolContext.Value.Name));
    }
    /// <summary>
    /// Either rebuilds the back stack so that the trade app opens on its price alerts tab, or
    /// simply closes this screen.
    /// </summary>
    private void Close()
    {
        if (_showPriceAlertsTabWhenAlertCreated)
        {
            TradeAppViewModelParameters parameters = new TradeAppViewModelParameters()
            {
                DesiredTabKind = TradeTabs.TradeTabs.PriceAlerts
            };
            _navigationService.SetBackStack(typeof(TradeAppViewModel), parameters);
        }
        else
        {
            _closeScreenService.Close();
        }
    }
    public override void Dispose()
    {
        // The prototype is removed from the highlight repository and the chart selection before it
        // is disposed.
        _highlightedChartPriceScrollableItemsRepository.Remove(_priceAlertPrototype);
        _tabletFullScreenChartContext.UnselectItemsFor(_symbolContext.Value);
        _priceAlertPrototype.Dispose();
        _symbolContext.ValueChanged -= OnSymbolContextSymbolChanged;
        _symbolContext.IsReadyChanged -= OnSymbolContextIsReadyChanged;
        _priceAlertPriceContext.PriceChanged -= OnAlertContextPriceChanged;
        _priceAlertPriceContext.QuoteTypeChanged -= OnAlertContextQuoteTypeChanged;
        _priceAlertPriceContext.ConditionTypeChanged -= OnAlertContextConditionChanged;
        _currentAccountIsSharedWithMeValueSource.Invalidated -= OnCurrentAccountIsSharedWithMeChanged;
        _currentAccountIsSharedWithMeValueSource.Dispose();
        // Cancelling here makes a pending CreateAlert return at its cancellation check, so a
        // disposed view model does not close screens or show dialogs.
        _createAlertCommandCancellationToken?.Cancel();
        CreateAlertCommand.Dispose();
        _spotPriceType.Dispose();
        _conditionType.Dispose();
        _showPopup.Dispose();
        _spotPrice.Dispose();
        _comment.Dispose();
        SymbolSelectorViewModel.Dispose();
        base.Dispose();
    }
}
