/*
 * Filters a position list. Normally it keeps the positions on the current symbol, but while a
 * tutorial is available it keeps only the one position that the tutorial provider returns. Changes
 * to the symbol, to tutorial availability, or to the provider's readiness or content raise Changed
 * so the list can filter again; Dispose removes those four subscriptions.
 */
using System;
using Mobile.Domain.Context;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;
using Mobile.Domain.Tutorial;
using Mobile.Domain.ValueSources;
using System.Diagnostics.CodeAnalysis;
using Core.Tools.Extensions;

namespace  Mobile.ViewModels.Apps.TradeApp.Positions
{
	public class SymbolPositionsFilter : IRepositoryItemsFilter<IPosition>, IDisposable
	{
		private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;
		private readonly IPositionForTutorialProvider _positionForTutorialProvider;
		private readonly ISymbolContext _symbolContext;

		[SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
		public SymbolPositionsFilter(ISymbolContext symbolContext, ITutorialAvailabilityValueSource tutorialAvailabilityValueSource, 
			IPositionForTutorialProvider positionForTutorialProvider)
		{
			_symbolContext = symbolContext;
			_tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
			_positionForTutorialProvider = positionForTutorialProvider;

			_tutorialAvailabilityValueSource.Invalidated += OnTutorialAvailabilityValueSourceInvalidated;
			_symbolContext.ValueChanged += OnSymbolContextValueChanged;
			_positionForTutorialProvider.Updated += OnTutorialProviderUpdated;
			_positionForTutorialProvider.IsReadyChanged += OnTutorialProviderReadyChanged;
		}

		public bool MatchesTheFilter(IPosition position)
		{
			// Symbols are compared by name against the symbol context's value at the time of each
			// call.
			if (!_tutorialAvailabilityValueSource.Value)
				return position.Symbol.Name == _symbolContext.Value.Name;

			// In tutorial mode nothing matches until the provider is ready and returns a position;
			// after that, only the position with the same id passes.
			if (!_positionForTutorialProvider.IsReady)
				return false;

			var positionForTutorial = _positionForTutorialProvider.Get();
			if (positionForTutorial == null)
				return false;

			return position.Id == positionForTutorial.Id;
		}

		/// <summary>
		/// Raised without arguments by all four handlers; listeners must call MatchesTheFilter
		/// again to learn the new result.
		/// </summary>
		public event Action Changed;

		private void OnTutorialProviderReadyChanged()
		{
			Changed.Raise();
		}

		private void OnTutorialProviderUpdated()
		{
			Changed.Raise();
		}

		private void OnTutorialAvailabilityValueSourceInvalidated()
		{
			Changed.Raise();
		}

		private void OnSymbolContextValueChanged()
		{
			Changed.Raise();
		}

		public void Dispose()
		{
			_positionForTutorialProvider.Updated -= OnTutorialProviderUpdated;
			_positionForTutorialProvider.IsReadyChanged -= OnTutorialProviderReadyChanged;
			_tutorialAvailabilityValueSource.Invalidated -= OnTutorialAvailabilityValueSourceInvalidated;
			_symbolContext.ValueChanged -= OnSymbolContextValueChanged;		
		}
	}
}
