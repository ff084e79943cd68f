/*
 * Holds one updateable market depth model per symbol id for a single quote side, all sharing the
 * same price comparer. Models are created on demand when a symbol is read or updated.
 * ClearModelForSymbol empties an existing model but keeps it, while Clear drops every model so the
 * next access builds fresh ones.
 */
using System.Collections.Generic;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.Infrastructure.Server.Repositories.MarketDepth.Storage
{
	public class MarketDepthModelPerQuoteTypeStorage : IMarketDepthModelPerQuoteTypeStorage
	{
		/// <summary>
		/// Keyed by ISymbol.Id, so two symbol objects with the same Id share one model.
		/// </summary>
		private readonly Dictionary<long, IUpdateableMarketDepthModel> _marketDepthModels = new Dictionary<long, IUpdateableMarketDepthModel>();

		private readonly IMarketDepthModelFactory _marketDepthModelFactory;
		private readonly IComparer<decimal> _pricesComparer;

		public MarketDepthModelPerQuoteTypeStorage(IMarketDepthModelFactory marketDepthModelFactory, IComparer<decimal> pricesComparer)
		{
			_marketDepthModelFactory = marketDepthModelFactory;
			_pricesComparer = pricesComparer;
		}

		public IMarketDepthModel GetModelForSymbol(ISymbol symbolModel)
		{
			return EnsureAndGetModel(symbolModel);
		}

		public void ClearModelForSymbol(long symbolId)
		{
			// An unknown symbol id is ignored; no model is created just to clear it.
			if (_marketDepthModels.TryGetValue(symbolId, out var marketDepthModel))
			{
				marketDepthModel.ClearMarketDepth();
			}
		}

		public void UpdateMarketDepth(ISymbol symbolModel, DepthEvent depthEvent)
		{
			var model = EnsureAndGetModel(symbolModel);
			model.UpdateMarketDepth(depthEvent);
		}

		public void Clear()
		{
			_marketDepthModels.Clear();
		}

		private IUpdateableMarketDepthModel EnsureAndGetModel(ISymbol symbolModel)
		{
			// The lambda captures symbolModel, so a model is built from the first symbol object
			// seen for that Id.
			return _marketDepthModels.GetOrCreateItem(symbolModel.Id, () => _marketDepthModelFactory.Create(symbolModel, _pricesComparer));
		}
	}
}
