/*
 * Exposes a symbol's market depth items as a value source. It subscribes to market depth once the
 * subscription manager is ready, either at construction or on a later readiness change. Every
 * depth update or clear invalidates the value, so reads go through CalculateValue to the model's
 * current items. Dispose unhooks all three handlers and unsubscribes if a subscription was made.
 */
using System;
using System.Collections.Generic;
using Core.Tools.Threading;
using Mobile.Domain.Symbols.MarketDepth;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
	public class MarketDepthItemModelsValueSource : ValueSourcePerDependency<IEnumerable<IMarketDepthItemModel>>
	{
		private readonly IMarketDepthItemsSource _marketDepthModel;
		private readonly IMarketDepthSubscriptionManagerBase _marketDepthSubscriptionManager;
		private readonly ISymbol _symbolModel;
		private ISubscription _subscription;

		public MarketDepthItemModelsValueSource(IMarketDepthSubscriptionManagerBase marketDepthSubscriptionManager, IMarketDepthItemsSource marketDepthModel, ISymbol symbolModel)
            :base(ThreadKind.MainThread)
		{
			_marketDepthSubscriptionManager = marketDepthSubscriptionManager;
			_symbolModel = symbolModel;
			_marketDepthModel = marketDepthModel;

			_marketDepthSubscriptionManager.IsReadyChanged += OnMarketDepthSubscriptionManagerIsReadyChanged;
			_marketDepthModel.MarketDepthUpdated += OnMarketDepthChanged;
			_marketDepthModel.MarketDepthCleared += OnMarketDepthCleared;

			SubscribeToMarketDepthIfReady();
		}

		private void OnMarketDepthCleared()
		{
			Invalidate();
		}

		private void OnMarketDepthChanged()
		{
			Invalidate();
		}

		private void SubscribeToMarketDepthIfReady()
		{
			// When the manager is not ready, nothing is subscribed here; the IsReadyChanged
			// handler tries again.
			if (_marketDepthSubscriptionManager.IsReady)
			{
				_subscription = _marketDepthSubscriptionManager.Subscribe(_symbolModel);
			}
		}

		private void OnMarketDepthSubscriptionManagerIsReadyChanged()
		{
			SubscribeToMarketDepthIfReady();
		}

		protected override IEnumerable<IMarketDepthItemModel> CalculateValue()
		{
			return _marketDepthModel.MarketDepthItems;
		}

		public override void Dispose()
		{
			_marketDepthSubscriptionManager.IsReadyChanged -= OnMarketDepthSubscriptionManagerIsReadyChanged;
			_marketDepthModel.MarketDepthUpdated -= OnMarketDepthChanged;
			_marketDepthModel.MarketDepthCleared -= OnMarketDepthCleared;

			// _subscription is still null if the manager never became ready, hence the
			// null-conditional call.
			_subscription?.Unsubscribe();

			base.Dispose();
		}
	}
}
