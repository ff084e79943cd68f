/*
 * Keeps the ordered list of balance-line pages that are currently visible and the current page,
 * which is stored in a memento. The list is rebuilt whenever bonus availability or deposit-asset
 * readiness changes. If a rebuild hides the current page, the first visible page becomes current,
 * which raises Changed before StatesChanged. NextPage and PreviousPage move through the list and
 * wrap around at both ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Extensions;
using Mobile.ViewModels.Apps.TradeApp.Bonuses;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Controls.BalanceLine
{
	[Export(InstanceKind.Singleton, typeof(IBalanceLineStateManager))]
	public class BalanceLineStateManager : IBalanceLineStateManager
	{
		private readonly IBonusesExistValueSource _bonusesExistValueSource;
		private readonly Domain.Assets.DepositAsset.IDepositAssetProvider _depositAssetProvider;
		private readonly BalanceLineStateMemento _memento;

		/// <summary>
		/// Set by the constructor's first refresh, so it is never null after construction.
		/// </summary>
		private BalanceLineState[] _states;
	    /// <summary>
	    /// The order here sets the order in which the pages are cycled.
	    /// </summary>
	    private readonly BalanceLineState[] _allStates = new[]
	                                                         {
		                                                         BalanceLineState.BalancePage,
		                                                         BalanceLineState.BalanceInUsdPage,
		                                                         BalanceLineState.FreeMarginPage,
		                                                         BalanceLineState.BonusesPage,
		                                                         BalanceLineState.TradingSessionsPage
	                                                         };

		public BalanceLineStateManager(BalanceLineStateMemento memento, IBonusesExistValueSource bonusesExistValueSource, Domain.Assets.DepositAsset.IDepositAssetProvider depositAssetProvider)
		{
			_memento = memento;
			_bonusesExistValueSource = bonusesExistValueSource;
			_depositAssetProvider = depositAssetProvider;
			_bonusesExistValueSource.Invalidated += RefreshStatesCollection;
			_depositAssetProvider.IsReadyChanged += RefreshStatesCollection;

			RefreshStatesCollection();
		}

		public event Action StatesChanged;
        public event Action Changed;

		public BalanceLineState State
		{
			get { return _memento.State; }
			private set
			{
				if (_memento.State == value)
				{
					return;
				}

				_memento.State = value;

				Changed.Raise();
			}
		}

		public BalanceLineState[] States
		{
			get { return _states; }
			private set
			{
				// This is a reference comparison, and GetStates always builds a new array, so
				// every refresh raises StatesChanged even when the contents are the same.
				if (_states == value)
				{
					return;
				}

				_states = value;

				ChangeStateIfNeeded();

				StatesChanged.Raise();
			}
		}

	    public void NextPage()
	    {
            var currentIndex = States.IndexOf(State);
            // Wraps to the start: with 4 pages and the current page at index 3, (3+1)%4 gives
            // index 0.
            var nextIndex = (checked(currentIndex + 1)) % States.Length;

            State = States[nextIndex];
	    }

        public void PreviousPage()
        {
            var currentIndex = States.IndexOf(State);
            // Wraps to the end: from index 0 on 4 pages it moves to index 3.
            var previousIndex = currentIndex > 0 ? checked(currentIndex - 1) : checked(States.Length - 1);

            State = States[previousIndex];
        }

	    private BalanceLineState[] GetStates()
		{
			var tabsToHide = new List<BalanceLineState>();

			if (!_bonusesExistValueSource.Value)
			{
				tabsToHide.Add(BalanceLineState.BonusesPage);
			}

			// The USD page is hidden while the deposit asset isn't ready, and also when the
			// deposit asset is already USD, since there would be nothing to convert.
			if (_depositAssetProvider.IsNotReady() || _depositAssetProvider.IsReady && _depositAssetProvider.DepositAsset.Name == "USD")
			{
				tabsToHide.Add(BalanceLineState.BalanceInUsdPage);
			}

			return _allStates.Where(x => !tabsToHide.Contains(x)).ToArray();
		}

		private void ChangeStateIfNeeded()
		{
			// First() can't fail here, because only the bonuses and USD pages are ever hidden, so
			// at least three pages always remain.
			if (!States.Contains(State))
			{
				State = States.First();
			}
		}

		private void RefreshStatesCollection()
		{
			States = GetStates();
		}

	    public void Dispose()
		{
			_bonusesExistValueSource.Invalidated -= RefreshStatesCollection;
			_depositAssetProvider.IsReadyChanged -= RefreshStatesCollection;
		}
	}
}
