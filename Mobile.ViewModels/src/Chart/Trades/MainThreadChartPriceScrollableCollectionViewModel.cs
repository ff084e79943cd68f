/*
 * Merges four view model collections into one flat list that the chart view binds to: filtered
 * positions, filtered pending orders, filtered price alerts, and view models for highlighted
 * prototypes. Each domain collection is built from a filter created for the panel's chart context,
 * and a view model collection maps its items. A change in any of the four reruns Update, which
 * rebuilds the whole list and swaps it into a private source that raises a Reset notification.
 * Items wraps that source in a UI thread collection. Dispose releases everything it built, with
 * the view model collections first and the filters last.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Trading.Orders;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.PriceAlerts;
using Mobile.ViewModels.Chart.Tablet;
using Mobile.ViewModels.Chart.Trades.PendingOrders;
using Mobile.ViewModels.Chart.Trades.Positions;
using Mobile.ViewModels.Chart.Trades.Positions.Filter;
using Mobile.ViewModels.Chart.Trades.PendingOrders.Filter;
using Mobile.ViewModels.Chart.PriceAlerts.Filter;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Dialogs;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Mobile.ViewModels.Chart.Trades
{
	/// <summary>
	/// Positions, pending orders, price alerts and the highlighted prototype of one panel as chart items,
	/// built and disposed on the main thread. Past MaxItemsCount only the first items are drawn and the
	/// warning image is shown.
	/// </summary>
	[Export(InstanceKind.MultiplyInjectionForParentScope, Scopes.Chart, typeof(IMainThreadChartPriceScrollableCollectionViewModel))]
	public sealed class MainThreadChartPriceScrollableCollectionViewModel : ViewModel, IMainThreadChartPriceScrollableCollectionViewModel
	{
		/// <summary>
		/// Cap on drawn items. With 130 items in total, only the first 100 are set and the warning
		/// flag is true. With exactly 100, all are shown and there is no warning.
		/// </summary>
		public const int MaxItemsCount = 100;

		private readonly IChartPositionCollection _positions;
		private readonly IChartPendingOrderCollection _orders;
		private readonly IChartPriceAlertsCollection _priceAlerts;
		/// <summary>
		/// Kept only so Dispose can release the three filters after the collections that read them.
		/// </summary>
		private readonly IDisposable[] _filters;
		/// <summary>
		/// The four mapped collections, in the fixed order that Update flattens. Because the cap
		/// keeps the first items, this order decides which kind survives: positions first,
		/// prototypes last.
		/// </summary>
		private readonly IViewModelCollection<IChartPriceScrollableViewModel>[] _collections;
		private readonly IDialogService _dialogService;
		/// <summary>
		/// Holds the merged list that Update replaces as a whole; Items is created from it.
		/// </summary>
		private readonly ItemsSource _itemsSource = new ItemsSource();
		private IChartPriceScrollableViewModel _topItem;
		private bool _isWarningImageVisible;

		public MainThreadChartPriceScrollableCollectionViewModel(IPanelContext panelContext,
		                                                         IFactory<IRepositoryItemsFilter<IPosition>, IChartPositionCollection> positionsFactory,
		                                                         IFactory<IRepositoryItemsFilter<IOrder>, IChartPendingOrderCollection> ordersFactory,
		                                                         IFactory<IRepositoryItemsFilter<IPriceAlert>, IChartPriceAlertsCollection> priceAlertsFactory,
		                                                         IChartPositionFilterFactory positionFilterFactory,
		                                                         IChartPendingOrderFilterFactory orderFilterFactory,
		                                                         IFactory<IChartContext, IChartPriceAlertFilter> priceAlertFilterFactory,
		                                                         IHighlightedChartPriceScrollableItemsRepository highlightedItemsRepository,
		                                                         IFactory<IPosition, IPanelContext, IChartPositionViewModel> positionViewModelFactory,
		                                                         IFactory<IOrder, IPanelContext, IChartPendingOrderViewModel> orderViewModelFactory,
		                                                         IChartPriceAlertViewModelFactory priceAlertViewModelFactory,
		                                                         IFactory<INewPositionPrototype, IPanelContext, IChartNewPositionPrototypeViewModel> newPositionPrototypeViewModelFactory,
		                                                         IFactory<IExistingPositionPrototype, IPanelContext, IChartExistingPositionPrototypeViewModel> existingPositionPrototypeViewModelFactory,
		                                                         IFactory<IOrderPrototype, IPanelContext, IChartPendingOrderPrototypeViewModel> orderPrototypeViewModelFactory,
		                                                         IChartPriceAlertPrototypeViewModelFactory priceAlertPrototypeViewModelFactory,
		                                                         IViewModelCollectionFactory viewModelCollectionFactory,
		                                                         IUIThreadCollectionFactory uiThreadCollectionFactory,
		                                                         IDialogService dialogService)
		{
			// Construction is checked to run on the main thread, the same as Dispose.
			ThreadAssert.IsMain();

			// Each collection shows what its filter lets through for this panel's chart.
			var positionFilter = positionFilterFactory.Create(panelContext.ChartContext);
			var orderFilter = orderFilterFactory.Create(panelContext.ChartContext);
			var priceAlertFilter = priceAlertFilterFactory.Create(panelContext.ChartContext);
			_filters = new IDisposable[] { positionFilter, orderFilter, priceAlertFilter };
			// Each domain collection is fed by its own filter; that same filter instance is the
			// one stored in _filters.
			var positions = _positions = positionsFactory.Create(positionFilter);
			var orders = _orders = ordersFactory.Create(orderFilter);
			var priceAlerts = _priceAlerts = priceAlertsFactory.Create(priceAlertFilter);
			_dialogService = dialogService;

			// Each entry maps a domain collection to view models with the same panel context. The
			// casts let all four share one element type. Highlighted items that
			// CreatePrototypeViewModel does not handle map to null and are dropped in Update.
			_collections = new IViewModelCollection<IChartPriceScrollableViewModel>[]
			{
				viewModelCollectionFactory.Create(positions.Items, position => (IChartPriceScrollableViewModel)positionViewModelFactory.Create(position, panelContext)),
				viewModelCollectionFactory.Create(orders.Items, order => (IChartPriceScrollableViewModel)orderViewModelFactory.Create(order, panelContext)),
				viewModelCollectionFactory.Create(priceAlerts.Items, priceAlert => (IChartPriceScrollableViewModel)priceAlertViewModelFactory.Create(priceAlert, panelContext)),
				viewModelCollectionFactory.Create(highlightedItemsRepository.Items, item => CreatePrototypeViewModel(item, panelContext,
					newPositionPrototypeViewModelFactory, existingPositionPrototypeViewModelFactory, orderPrototypeViewModelFactory, priceAlertPrototypeViewModelFactory))
			};

			// Any change in any of the four collections rebuilds the merged list.
			foreach (var collection in _collections)
			{
				collection.Changed += Update;
			}

			// Run once here, because the Changed handlers fire only on changes made after
			// subscribing.
			Update();
			Items = uiThreadCollectionFactory.Create(_itemsSource);
			ShowLimitWarningDialogCommand = new AsyncMobileRelayCommand(ShowLimitWarningDialog);
		}

		public IUIThreadCollection<IChartPriceScrollableViewModel> Items { get; }

		/// <summary>
		/// Set by the view (two-way) when it draws another item over the rest.
		/// </summary>
		public IChartPriceScrollableViewModel TopItem
		{
			get => _topItem;
			set => SetProperty(ref _topItem, value);
		}

		/// <summary>
		/// True while the merged list is longer than MaxItemsCount; only Update sets it.
		/// </summary>
		public bool IsWarningImageVisible
		{
			get => _isWarningImageVisible;
			private set => SetProperty(ref _isWarningImageVisible, value);
		}

		public IMobileCommand ShowLimitWarningDialogCommand { get; }

		/// <summary>
		/// Picks a factory by the highlighted item's runtime type. The first matching case wins, so
		/// an item implementing two prototype interfaces gets the earlier factory.
		/// </summary>
		private static IChartPriceScrollableViewModel CreatePrototypeViewModel(IDomainObjectWithId item, IPanelContext panelContext,
		                                                                       IFactory<INewPositionPrototype, IPanelContext, IChartNewPositionPrototypeViewModel> newPositionPrototypeViewModelFactory,
		                                                                       IFactory<IExistingPositionPrototype, IPanelContext, IChartExistingPositionPrototypeViewModel> existingPositionPrototypeViewModelFactory,
		                                                                       IFactory<IOrderPrototype, IPanelContext, IChartPendingOrderPrototypeViewModel> orderPrototypeViewModelFactory,
		                                                                       IChartPriceAlertPrototypeViewModelFactory priceAlertPrototypeViewModelFactory)
		{
			switch (item)
			{
				case INewPositionPrototype newPositionPrototype:
					return newPositionPrototypeViewModelFactory.Create(newPositionPrototype, panelContext);
				case IExistingPositionPrototype existingPositionPrototype:
					return existingPositionPrototypeViewModelFactory.Create(existingPositionPrototype, panelContext);
				case IOrderPrototype orderPrototype:
					return orderPrototypeViewModelFactory.Create(orderPrototype, panelContext);
				case IPriceAlertPrototype priceAlertPrototype:
					return priceAlertPrototypeViewModelFactory.Create(priceAlertPrototype, panelContext);
				default:
					// A position or order that its screen highlights (modify position) is drawn by its own collection.
					return null;
			}
		}

		/// <summary>
		/// Rebuilds from scratch on every change: it concatenates the four collections in order,
		/// drops nulls, sets the flag from the full count, and passes the first MaxItemsCount items
		/// on. For example, 60 positions, 30 orders, 20 alerts and 1 prototype give 111 items; the
		/// flag is set, and the last 10 alerts and the prototype are cut.
		/// </summary>
		private void Update()
		{
			var items = _collections.SelectMany(collection => collection).Where(item => item != null).ToList();
			// Counted after nulls are removed, so unhandled highlighted items never raise the
			// warning.
			IsWarningImageVisible = items.Count > MaxItemsCount;
			_itemsSource.Set(items.Take(MaxItemsCount).ToList());
		}

		/// <summary>
		/// The message fills its placeholder with MaxItemsCount. No cancellation token is given, so
		/// nothing here closes the dialog early.
		/// </summary>
		private Task ShowLimitWarningDialog()
		{
			return _dialogService.ShowMessageBoxAsync(MobileStrings.Generic_Warning,
				string.Format(MobileStrings.Chart_OnlyTheFirst_0_TradesAreShown, MaxItemsCount), MobileStrings.OK, PublicCancellationToken.None);
		}

		public void Dispose()
		{
			ThreadAssert.IsMain();

			// Each handler is removed before its collection is disposed, so a late Changed cannot
			// run Update against disposed collections.
			foreach (var collection in _collections)
			{
				collection.Changed -= Update;
				collection.Dispose();
			}

			// The UI collection and the command go next, then the domain collections, and finally
			// the filters they read.
			Items.Dispose();
			((IDisposable)ShowLimitWarningDialogCommand).Dispose();
			_positions.Dispose();
			_orders.Dispose();
			_priceAlerts.Dispose();
			foreach (var filter in _filters)
			{
				filter.Dispose();
			}
		}

		/// <summary>
		/// Minimal observable sequence: Set replaces the whole list and listeners get only Reset,
		/// never item-level changes.
		/// </summary>
		private sealed class ItemsSource : IEnumerable<IChartPriceScrollableViewModel>, INotifyCollectionChanged
		{
			/// <summary>
			/// Starts empty, so enumerating before the first Set yields nothing.
			/// </summary>
			private IReadOnlyList<IChartPriceScrollableViewModel> _items = Array.Empty<IChartPriceScrollableViewModel>();

			public event NotifyCollectionChangedEventHandler CollectionChanged;

			public void Set(IReadOnlyList<IChartPriceScrollableViewModel> items)
			{
				_items = items;
				// Raised on every Set, even when the contents are identical.
				CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}

			/// <summary>
			/// Enumerates the list held at call time; a later Set does not affect an enumeration
			/// already started.
			/// </summary>
			public IEnumerator<IChartPriceScrollableViewModel> GetEnumerator() => _items.GetEnumerator();

			IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
		}
	}
}
