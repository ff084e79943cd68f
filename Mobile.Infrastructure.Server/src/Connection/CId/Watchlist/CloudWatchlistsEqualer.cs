/*
 * Decides whether the locally held watchlists match lists fetched from the cloud, pairing items by
 * key and comparing their version and symbols.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.CId.Watchlist;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(typeof(ICloudWatchlistsEqualer))]
    public class CloudWatchlistsEqualer : ICloudWatchlistsEqualer
    {
        public bool AreEqualTo(IEnumerable<IDynamicWatchlistModel> source, IEnumerable<CIdCloudWatchlist> target)
        {
            // Null on either side always counts as different, so a missing server result forces a
            // rebuild.
            if (source == null || target == null)
            {
                return false;
            }

            if (source.Count() != target.Count())
            {
                return false;
            }

            foreach (var modelItem in source)
            {
                // Each local item must find a target with the same key; after the count check, a
                // missing key means the sets differ.
                var targetItem = target.FirstOrDefault(t => t.Key == modelItem.Key);

                if (targetItem == null || !AreEqualTo(modelItem, targetItem))
                {
                    return false;
                }
            }
            
            return true;
        }

        private static bool AreEqualTo(IDynamicWatchlistModel source, CIdCloudWatchlist target)
        {
            // Version alone does not settle equality; the symbols are checked next.
            if (!Equals(source.Version, target.Version))
            {
                return false;
            }

            var symbols = target.Symbols?.Select(item => item.SymbolName);

            // Symbols are compared in order and only when both sides have them, so a null list on
            // either side does not make the items differ.
            if (source.Symbols != null && symbols != null && !source.Symbols.SequenceEqual(symbols))
            {
                return false;
            }

            return true;
        }
    }
}
