/*
 * Holds the close-positions criteria (trade side, profit or loss, chosen symbols) and tests
 * positions against them on top of a base filter. A position matches only if it passes the base
 * filter, matches at least one selected side, matches at least one selected profit category, and
 * belongs to a chosen symbol when a symbol list is set. Each setter raises Changed only when the
 * value really changes, so listeners re-filter once per edit.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    [Export(InstanceKind.FactoryMethod, typeof(IPositionsFilter))]
    public class PositionsFilter : IPositionsFilter
    {
        /// <summary>
        /// Every position must pass this base filter before the criteria below are considered.
        /// </summary>
        private readonly IRepositoryItemsFilter<IPosition> _allPositionsFilter;

        private bool _isBuyTradeSideSelected;
        private bool _isNetPnLLosingSelected;

        private bool _isNetPnLProfitableSelected;
        private bool _isSellTradeSideSelected;

        /// <summary>
        /// Null means no symbol restriction, while an empty list matches no position.
        /// </summary>
        private IList<long> _selectedSymbolModelIds;

        public PositionsFilter(IRepositoryItemsFilter<IPosition> allPositionsFilter)
        {
            _allPositionsFilter = allPositionsFilter;
        }

        public bool MatchesTheFilter(IPosition item)
        {
            // All four flags start false, so a new filter matches nothing until at least one side
            // and one profit category are selected.
            var isBuyTradeSideMatched = IsBuyTradeSideSelected && item.TradeSide == TradeSide.Buy;
            var isSellTradeSideMatched = IsSellTradeSideSelected && item.TradeSide == TradeSide.Sell;
            // Every sign other than Loss counts as profitable, so selecting both categories covers
            // every position.
            var isNetPnLProfitableMatched = IsNetPnLProfitableSelected && 
                                            item.NetProfitSign != ProfitSign.Loss;
            var isNetPnLLosingMatched = IsNetPnLLosingSelected && item.NetProfitSign == ProfitSign.Loss;
            // Example: with ids [5, 9], a position in symbol 9 passes this test and one in symbol
            // 7 fails it.
            var isSymbolModelMatched = _selectedSymbolModelIds == null || 
                                       _selectedSymbolModelIds.Contains(item.Symbol.Id);

            // Example: with Buy and Profitable selected and the other two flags off, a losing buy
            // fails the profit group and any sell fails the side group, so only profitable buys
            // that pass the base filter remain.
            return (_allPositionsFilter.MatchesTheFilter(item) &&
                    (isBuyTradeSideMatched || isSellTradeSideMatched) &&
                    (isNetPnLProfitableMatched || isNetPnLLosingMatched)) && 
                   isSymbolModelMatched;
        }

        public event Action Changed;

        public bool IsBuyTradeSideSelected
        {
            get => _isBuyTradeSideSelected;
            set
            {
                if (_isBuyTradeSideSelected == value)
                {
                    return;
                }
                _isBuyTradeSideSelected = value;
                Changed.Raise();
            }
        }

        public bool IsSellTradeSideSelected
        {
            get => _isSellTradeSideSelected;
            set
            {
                if (_isSellTradeSideSelected == value)
                {
                    return;
                }
                _isSellTradeSideSelected = value;
                Changed.Raise();
            }
        }

        public bool IsNetPnLProfitableSelected
        {
            get => _isNetPnLProfitableSelected;
            set
            {
                if (_isNetPnLProfitableSelected == value)
                {
                    return;
                }
                _isNetPnLProfitableSelected = value;
                Changed.Raise();
            }
        }

        public bool IsNetPnLLosingSelected
        {
            get => _isNetPnLLosingSelected;
            set
            {
                if (_isNetPnLLosingSelected == value)
                {
                    return;
                }
                _isNetPnLLosingSelected = value;
                Changed.Raise();
            }
        }

        public IList<long> SelectedSymbolModelIds
        {
            get => _selectedSymbolModelIds;
            set
            {
                // Compared by reference, not by content, so assigning a new list holding the same
                // ids still raises Changed; SymbolSearchViewModel assigns a fresh copy on every
                // selection change.
                if (ReferenceEquals(_selectedSymbolModelIds, value))
                {
                    return;
                }
                _selectedSymbolModelIds = value;
                Changed.Raise();
            }
        }
    }
}
