/*
 * Hosts the price-alert list for one chart symbol on a screen opened from the full-screen chart,
 * plus an action button that starts creating an alert. The list is built only in InitializeAsync
 * from the parameters' symbol name, so until then ListViewModel is null and the button is hidden.
 * Button visibility is re-read when the list appears and whenever the shared-with-me value source
 * is invalidated. Dispose tears down the value source, list, command and field that this object
 * created.
 */
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts;

/// <summary>
/// Exported per dependency, so each chart screen gets its own list and shared-account value source,
/// and this class releases both in Dispose.
/// </summary>
[Export(InstanceKind.PerDependency, typeof(IChartPriceAlertsViewModel), typeof(ChartPriceAlertsViewModel))]
public sealed class ChartPriceAlertsViewModel : OpenedFromFullScreenChartPageViewModel<ChartPriceAlertsViewModelParameters>, IChartPriceAlertsViewModel
{
    private readonly IChartPriceAlertListViewModelFactory _chartPriceAlertListViewModelFactory;
    private readonly ICurrentAccountIsSharedWithMeValueSource _currentAccountIsSharedWithMeValueSource;
    /// <summary>
    /// Backing store for ListViewModel; the list is disposed in Dispose before this field is.
    /// </summary>
    private readonly IMobileThreadSafeField<IPriceAlertsListViewModel> _listViewModelField;

    public ChartPriceAlertsViewModel(IChartPriceAlertListViewModelFactory chartPriceAlertListViewModelFactory,
        IMainThreadDispatcher mainThreadDispatcher,
        IPrivateCancellationTokenFactory privateCancellationTokenFactory,
        IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
        IFactory<ICurrentAccountIsSharedWithMeValueSource> currentAccountIsSharedWithMeValueSourceFactory,
        IMobileRelayCommandFactory mobileRelayCommandFactory,
        IValidationAdapterFactory validationAdapterFactory)
        : base(mainThreadDispatcher, privateCancellationTokenFactory, openedFromFullScreenChartScreensService, validationAdapterFactory)
    {
        _chartPriceAlertListViewModelFactory = chartPriceAlertListViewModelFactory;
        _currentAccountIsSharedWithMeValueSource = currentAccountIsSharedWithMeValueSourceFactory.Create();

        _listViewModelField = MobileThreadSafeFields.CreateMutable<IPriceAlertsListViewModel>(this);

        // Visible only when a list exists and the shared-with-me value is not true;
        // GetValueOrDefault turns an unknown (null) value into false, so null still shows the
        // button once the list is set. A tap runs SetAlert.
        ActionButtonCommand = new ActionButtonCommand(
            mobileRelayCommandFactory.Create(SetAlert),
            ActionButtonType.SetPriceAlert,
            () => MobileStrings.CreatePriceAlert,
            () => ListViewModel != null && _currentAccountIsSharedWithMeValueSource.Value.GetValueOrDefault() == false);

        // Invalidation only makes the button re-evaluate its visibility delegate; the handler is
        // removed in Dispose before the source is disposed.
        _currentAccountIsSharedWithMeValueSource.Invalidated += OnSharedWithMeChanged;
    }

    public IPriceAlertsListViewModel ListViewModel
    {
        get => _listViewModelField.Get();
        private set => _listViewModelField.Set(value);
    }

    public override string AnalyticScreenId => "PriceAlerts";
    public IActionButtonCommand ActionButtonCommand { get; }

    public override string Title => MobileStrings.PriceAlerts;

    private void OnSharedWithMeChanged()
    {
        ActionButtonCommand.RaiseIsVisibleChanged();
    }

    private void SetAlert()
    {
        // Delegates to the list's own create command; before initialization the null check makes a
        // tap do nothing.
        ListViewModel?.ActionCommand.Command.Execute();
    }

    protected override async Task InitializeAsync(ChartPriceAlertsViewModelParameters parameters,
        IPublicCancellationToken cancellationToken)
    {
        // Base initialization finishes before the list is built.
        await base.InitializeAsync(parameters, cancellationToken);

        ListViewModel = _chartPriceAlertListViewModelFactory.Create(parameters.SymbolName);
        // The visibility delegate is only re-read when notified, so this call lets the button
        // reflect the list that is no longer null.
        ActionButtonCommand.RaiseIsVisibleChanged();
    }

    public override void Dispose()
    {
        // Unsubscribing first keeps invalidations from reaching a half-disposed object; the list
        // is disposed while the field can still return it.
        _currentAccountIsSharedWithMeValueSource.Invalidated -= OnSharedWithMeChanged;
        _currentAccountIsSharedWithMeValueSource.Dispose();
        ListViewModel?.Dispose();
        ActionButtonCommand.Dispose();
        _listViewModelField.Dispose();
        base.Dispose();
    }
}
