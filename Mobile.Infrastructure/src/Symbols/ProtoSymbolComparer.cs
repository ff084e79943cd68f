/*
 * Orders proto symbols for display. Symbols in the same category compare by their own sorting
 * number. Symbols in different categories compare by a precomputed per-category key: asset class
 * sorting number first, then category sorting number. The constructor builds that key map once
 * from the supplied categories, and every Compare call reads it. A category id missing from the
 * map is logged, and the symbol with the missing category is ordered before the other one.
 */
using Core.Protobuf.Server.Interfaces;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Symbols;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mobile.Infrastructure.Symbols
{
    /// <summary>
    /// Compares <see cref="IProtoSymbol"/>s by sorting options: 
    /// First by <see cref="IAssetClass.SortingNumber"/>
    /// Then by <see cref="ISymbolCategory.SortingNumber"/>
    /// Then by <see cref="IProtoSymbol.SortingNumber"/>
    /// </summary>
    public sealed class ProtoSymbolComparer : IComparer<IProtoSymbol>
    {
        /// <summary>
        /// One logger shared by all instances.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ProtoSymbolComparer));
        /// <summary>
        /// Holds mapping from category id to its sort order.
        /// </summary>
        private Dictionary<long, ProtoSymbolSortOrder> _symbolGroupsSortOrders;

        /// <summary>
        /// Composite key for one category. Example: (1.0, 5) against (1.0, 2) ties on asset class
        /// and yields a positive result; (0.5, 9) against (1.0, 1) is negative, whatever the
        /// category numbers.
        /// </summary>
        private sealed class ProtoSymbolSortOrder : IComparable<ProtoSymbolSortOrder>
        {
            readonly decimal _assetClassSortingNumber;
            readonly int _symbolCategorySortingNumber;

            public ProtoSymbolSortOrder(decimal assetClassSortingNumber, int symbolCategorySortingNumber)
            {
                _assetClassSortingNumber = assetClassSortingNumber;
                _symbolCategorySortingNumber = symbolCategorySortingNumber;
            }

            public int CompareTo(ProtoSymbolSortOrder other)
            {
                if (other == null)
                {
                    throw new ArgumentNullException();
                }

                if (_assetClassSortingNumber == other._assetClassSortingNumber)
                {
                    return _symbolCategorySortingNumber.CompareTo(other._symbolCategorySortingNumber);
                }

                return _assetClassSortingNumber.CompareTo(other._assetClassSortingNumber);
            }
        }

        public ProtoSymbolComparer(IEnumerable<ISymbolCategory> symbolCategories)
        {
            InitializeCategories(symbolCategories);
        }

        public int Compare(IProtoSymbol x, IProtoSymbol y)
        {
            if (x == null || y == null)
            {
                throw new ArgumentNullException();
            }

            // This check comes before any map lookup, so symbols of the same category compare even
            // when that category is unknown.
            if (x.SymbolCategoryId == y.SymbolCategoryId)
            {
                return x.SortingNumber.CompareTo(y.SortingNumber);
            }

            // Returning -1 places x first, and the y check below returns 1, placing y first, so
            // symbols from unresolved categories sort ahead of resolved ones.
            if (!_symbolGroupsSortOrders.ContainsKey(x.SymbolCategoryId))
            {
                _logger.Warn($"Could not resolve Symbol Category (ID={x.SymbolCategoryId}) from initialized dictionary.");
                return -1;
            }

            if (!_symbolGroupsSortOrders.ContainsKey(y.SymbolCategoryId))
            {
                _logger.Warn($"Could not resolve Symbol Category (ID={y.SymbolCategoryId}) from initialized dictionary.");
                return 1;
            }
            
            return _symbolGroupsSortOrders[x.SymbolCategoryId].CompareTo(_symbolGroupsSortOrders[y.SymbolCategoryId]);
        }
        private void InitializeCategories(IEnumerable<ISymbolCategory> symbolCategories)
        {
            // ToDictionary throws if two categories share an Id, so the category list must have
            // distinct ids.
            _symbolGroupsSortOrders = symbolCategories.ToDictionary(category => category.Id,
                category => new ProtoSymbolSortOrder(category.AssetClass.SortingNumber, category.SortingNumber));
            _logger.Info("Initialized Comparer with following symbol {0} categories: [{1}]", _symbolGroupsSortOrders.Count, string.Join(", ", _symbolGroupsSortOrders.Keys));
        }
    }
}
