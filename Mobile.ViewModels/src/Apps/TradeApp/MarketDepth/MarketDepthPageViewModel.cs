/*
 * Runs the market depth page for one symbol. Initialization stores the symbol id and name from the
 * navigation parameter, waits for the symbol repository, loads the symbol model, builds the depth
 * rows collection from it, and announces that collection. Only after that does it subscribe to the
 * symbol's depth updates. The action button opens order creation filled in with the stored symbol
 * name. Dispose releases the button command, and it also releases the subscription and the
 * collection if initialization got far enough to create them.
 */
using System;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.Symbols.Quotes;
using Mobile.Domain.Symbols.Promises;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
  [Export(InstanceKind.Transient,
      typeof(IMarketDepthPageViewModel), typeof(MarketDepthPageViewModel))]
  public class MarketDepthPageViewModel : PageViewModel<MarketDepthViewModelParameter>, IMarketDepthPageViewModel
  {
    private readonly IMarketDepthItemsCollectionViewModelFactory _marketDepthItemsCollectionViewModelFactory;
    private readonly ISymbolRepository _symbolRepository;
    private readonly IMarketDepthSubscriptionManager _marketDepthSubscriptionManager;
    private ISubscription _depthSubscription;
    private long _symbolId;
    private string _symbolName;

    public MarketDepthPageViewModel(IMainThreadDispatcher mainThreadDispatcher,
                                    IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                    ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
                                    IMarketDepthItemsCollectionViewModelFactory marketDepthItemsCollectionViewModelFactory,
                                    ISymbolRepository symbolRepository,
                                    IValidationAdapterFactory validationAdapterFactory,
                                    IMarketDepthSubscriptionManager marketDepthSubscriptionManager)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
    {
      _marketDepthItemsCollectionViewModelFactory = marketDepthItemsCollectionViewModelFactory;
      _symbolRepository = symbolRepository;
      _marketDepthSubscriptionManager = marketDepthSubscriptionManager;
      // The factory gets a method rather than values, so the parameters are built when the button
      // is used. Before InitializeAsync has run, the symbol name in them is still null.
      ActionButtonCommand = createOrderActionButtonCommandFactory.Create(GetCreateOrderNavigationParameters);
    }

    public override string Title => MobileStrings.DepthOfMarket;

    public override string AnalyticScreenId => "StandardMarketDepth";

    public IMarketDepthItemsCollectionViewModel CollectionViewModel { get; private set; }

    public IActionButtonCommand ActionButtonCommand { get; }

    protected override async Task InitializeAsync(MarketDepthViewModelParameter parameters, IPublicCancellationToken cancellationToken)
    {
      await base.InitializeAsync(parameters, cancellationToken);
      _symbolName = parameters.SymbolName;
      _symbolId = parameters.SymbolId;
      await _symbolRepository.ReadyAsync(cancellationToken);
      // The symbol is looked up by id; the name is kept only for the order creation parameters.
      GetSymbolModelPromiseResult getSymbolResult = await _symbolRepository.GetSymbolModelById(_symbolId, cancellationToken);
      CollectionViewModel = _marketDepthItemsCollectionViewModelFactory.Create(getSymbolResult.SymbolModel);
      // CollectionViewModel is set after construction, so bound views only see it through this
      // change notification.
      RaisePropertyChanged(nameof(CollectionViewModel));
      // The symbol's depth quotes come while the page is open.
      _depthSubscription = _marketDepthSubscriptionManager.Subscribe(_symbolId);
    }

    private CreateOrderViewModelParameters GetCreateOrderNavigationParameters()
    {
      return new CreateOrderViewModelParameters
             {
                 SymbolName = _symbolName
             };
    }

    /// <summary>
    /// The null checks cover a page disposed before initialization finished, when the subscription
    /// and the collection were never created.
    /// </summary>
    public override void Dispose()
    {
      ActionButtonCommand.Dispose();
      _depthSubscription?.Unsubscribe();
      CollectionViewModel?.Dispose();
      base.Dispose();
    }
  }
}
