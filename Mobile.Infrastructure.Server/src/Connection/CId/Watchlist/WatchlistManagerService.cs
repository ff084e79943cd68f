/*
 * Edits cloud watchlists: creating, removing, renaming, and adding, removing or moving symbols.
 * Each symbol edit copies the model's symbols into a list, applies the change with a small helper
 * that returns false when nothing would change, and only then builds a new CIdCloudWatchlist from
 * the model and sends it through the cloud watchlist service. Creating and removing also edit the
 * shared watchlist order held by the order provider and send it when it changed. Work is asserted
 * to run on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Watchlist;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Core.Tools.Guid;
using Core.Tools.Random;
using Core.Tools.Threading.Asserts;

namespace Mobile.Infrastructure.Server.Connection.CId.Watchlist
{
    [Export(typeof(IWatchlistManagerService))]
    public class WatchlistManagerService : ReadyStatusWrapper, IWatchlistManagerService
    {
        private readonly ICloudWatchlistOrderProvider _cloudWatchlistOrderProvider;
        private readonly ICloudWatchlistRepository _cloudWatchlistRepository;
        private readonly ICloudWatchlistService _cloudWatchlistService;
        private readonly IGuidService _guidService;
        private readonly IRandomNumbersService _randomNumbersService;

        /// <summary>
        /// The constructor also asserts the main thread; the base wrapper is given the cloud
        /// watchlist service.
        /// </summary>
        public WatchlistManagerService(ICloudWatchlistService cloudWatchlistService, IRandomNumbersService randomNumbersService, IGuidService guidService,
            ICloudWatchlistOrderProvider cloudWatchlistOrderProvider, ICloudWatchlistRepository cloudWatchlistRepository)
            : base(cloudWatchlistService)
        {
            ThreadAssert.IsMain();
            _cloudWatchlistService = cloudWatchlistService;
            _randomNumbersService = randomNumbersService;
            _guidService = guidService;
            _cloudWatchlistOrderProvider = cloudWatchlistOrderProvider;
            _cloudWatchlistRepository = cloudWatchlistRepository;
        }

        /// <summary>
        /// New watchlists are appended to the end of the watchlist order.
        /// </summary>
        public IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlist(string watchlistName, string immutableSimplifiedBrokerName, IEnumerable<string> symbols)
        {
            return CreateWatchlistWithOrder(watchlistName, symbols, AddKeyToTheEndOfList, immutableSimplifiedBrokerName);
        }

        public void RemoveWatchlist(IDynamicWatchlistModel model)
        {
            ThreadAssert.IsMain();
            // Removal is sent with the model's key and version; the key is then taken out of the
            // order, which is sent only if the key was in it.
            CIdCloudObject cIdCloudObject = new CIdCloudObject(model.Key, model.Version);
            _cloudWatchlistService.RemoveWatchList(cIdCloudObject);

            UpdateWatchListOrder(list => RemoveKeyFromList(list, model.Key));
        }

        public void RenameWatchlist(IDynamicWatchlistModel model, string newName)
        {
            ThreadAssert.IsMain();
            // Renaming resends the whole watchlist, with the same symbols under new random item
            // numbers.
            CIdCloudWatchlist cIdCloudWatchlist = CreateCloudWatchlistWithNewName(model, newName);
            _cloudWatchlistService.UpdateWatchList(cIdCloudWatchlist);
        }

        public void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol)
        {
            ThreadAssert.IsMain();
            // A position equal to the current count appends; a null symbol array counts as empty,
            // so the symbol becomes the first item.
            AddSymbolToWatchlist(model, symbol, model.Symbols?.Length ?? 0);
        }

        public void RemoveSymbolFromWatchlist(IDynamicWatchlistModel model, string symbol)
        {
            ThreadAssert.IsMain();
            List<string> symbolList = CreateSymbolList(model);
            // Removing a symbol the watchlist does not contain sends nothing.
            if (!RemoveKeyFromList(symbolList, symbol))
            {
                return;
            }

            CIdCloudWatchlist cIdCloudWatchlist = CreateCloudWatchlistWithNewSymbols(model, symbolList);
            _cloudWatchlistService.UpdateWatchList(cIdCloudWatchlist);
        }

        public void MoveSymbolInWatchlistBefore(IDynamicWatchlistModel model, string symbol, string targetSymbol)
        {
            ThreadAssert.IsMain();
            List<string> symbolList = CreateSymbolList(model);
            int currentSymbolPosition = symbolList.IndexOf(symbol);
            int targetPosition = symbolList.IndexOf(targetSymbol);
            // Example: in [A,B,C,D], moving A before C gives positions 0 and 2, so the target
            // drops to 1; after removing A, inserting at 1 gives [B,A,C,D]. Moving D before B
            // keeps 1 and gives [A,D,B,C].
            if (currentSymbolPosition < targetPosition)
            {
                targetPosition--;
            }

            MoveSymbolInWatchlist(model, symbol, symbolList, targetPosition);
        }

        public void MoveSymbolInWatchlistAfter(IDynamicWatchlistModel model, string symbol, string targetSymbol)
        {
            ThreadAssert.IsMain();
            List<string> symbolList = CreateSymbolList(model);
            int currentSymbolPosition = symbolList.IndexOf(symbol);
            int targetPosition = symbolList.IndexOf(targetSymbol);
            // Example: in [A,B,C,D], moving A after C keeps target 2, giving [B,C,A,D]; moving D
            // after A raises 0 to 1, giving [A,D,B,C].
            if (currentSymbolPosition > targetPosition)
            {
                targetPosition++;
            }

            MoveSymbolInWatchlist(model, symbol, symbolList, targetPosition);
        }

        private void AddSymbolToWatchlist(IDynamicWatchlistModel model, string symbol, int position)
        {
            ThreadAssert.IsMain();
            List<string> symbolList = CreateSymbolList(model);
            // Out-of-range positions and symbols already present leave the list alone, and no
            // update is sent.
            if (!InsertKeyIntoList(symbolList, symbol, position))
            {
                return;
            }

            CIdCloudWatchlist cIdCloudWatchlist = CreateCloudWatchlistWithNewSymbols(model, symbolList);
            _cloudWatchlistService.UpdateWatchList(cIdCloudWatchlist);
        }

        private void MoveSymbolInWatchlist(IDynamicWatchlistModel model, string symbol, List<string> symbolList, int targetPosition)
        {
            // A target outside the list sends nothing.
            if (!ChangeItemPosition(symbolList, symbol, targetPosition))
            {
                return;
            }

            CIdCloudWatchlist cIdCloudWatchlist = CreateCloudWatchlistWithNewSymbols(model, symbolList);
            _cloudWatchlistService.UpdateWatchList(cIdCloudWatchlist);
        }

        private IPromise<ValuePromiseResult<IDynamicWatchlistModel>> CreateWatchlistWithOrder(string watchlistName, IEnumerable<string> symbols, Func<IList<string>, string, bool> order, string immutableSimplifiedBrokerName)
        {
            ThreadAssert.IsMain();
            // The key is a new GUID made here, and the order is updated right away without waiting
            // for the create request; the returned promise gets the create promise, this key and
            // the repository.
            string key = _guidService.CreateNewGuidString();
            CIdCloudWatchlist cIdCloudWatchlist = CreateCloudWatchlist(key, watchlistName, symbols, immutableSimplifiedBrokerName);
            IPromise<ServerResult<CIdCloudObjectVersion>> promiseCreateWatchList = _cloudWatchlistService.CreateWatchList(cIdCloudWatchlist);
            UpdateWatchListOrder(list => order(list, key));
            return new CreateWatchlistPromise(promiseCreateWatchList, key, _cloudWatchlistRepository);
        }

        private static bool ChangeItemPosition(IList<string> list, string key, int newPosition)
        {
            // Bounds use the count before removal: with four items 0 to 3 are valid, and after
            // removing the key an insert at 3 appends.
            if (newPosition >= list.Count || newPosition < 0)
            {
                return false;
            }

            list.Remove(key);
            list.Insert(newPosition, key);
            return true;
        }

        /// <summary>
        /// Copies the symbols into a new list so edits do not touch the model's array; null gives
        /// an empty list.
        /// </summary>
        private static List<string> CreateSymbolList(IWatchlistModel model)
        {
            List<string> symbolList = new List<string>();
            string[] symbols = model.Symbols;
            if (symbols != null)
            {
                symbolList.AddRange(symbols);
            }

            return symbolList;
        }

        private CIdCloudWatchlist CreateCloudWatchlistWithNewSymbols(IDynamicWatchlistModel model, IEnumerable<string> symbols)
        {
            // Each symbol item gets a fresh random number on every update, so the numbers are not
            // carried over; key, version, id, name and broker come from the model.
            return new CIdCloudWatchlist(model.Key, model.Version, model.Id, model.Name, model.BrokerName, symbols?.Select(s => new CIdCloudWatchlistItem(_randomNumbersService.GetNumberInclusive(), s)).ToArray());
        }

        private static bool InsertKeyIntoList(IList<string> list, string key, int positionToInsert)
        {
            // Valid positions run from 0 to Count inclusive, so Count appends; duplicates are
            // refused, keeping each symbol in the list once.
            if (positionToInsert > list.Count || positionToInsert < 0)
            {
                return false;
            }

            if (list.Contains(key))
            {
                return false;
            }

            list.Insert(positionToInsert, key);
            return true;
        }

        private static bool RemoveKeyFromList(ICollection<string> list, string key)
        {
            // Returns false when the key is absent, which callers use to skip sending.
            if (!list.Contains(key))
            {
                return false;
            }

            list.Remove(key);
            return true;
        }

        private CIdCloudWatchlist CreateCloudWatchlistWithNewName(IDynamicWatchlistModel model, string newName)
        {
            // Same as the symbols variant, but with the new name and the model's current symbols.
            return new CIdCloudWatchlist(model.Key, model.Version, model.Id, newName, model.BrokerName, model.Symbols?.Select(s => new CIdCloudWatchlistItem(_randomNumbersService.GetNumberInclusive(), s)).ToArray());
        }

        private CIdCloudWatchlist CreateCloudWatchlist(string key, string watchlistName, IEnumerable<string> symbols, string immutableSimplifiedBrokerName)
        {
            // This five-argument overload takes the new key, one random number, the name, the
            // broker and the items, each item also numbered at random.
            return new CIdCloudWatchlist(key, _randomNumbersService.GetNumberInclusive(), watchlistName, immutableSimplifiedBrokerName, symbols?.Select(s => new CIdCloudWatchlistItem(_randomNumbersService.GetNumberInclusive(), s)).ToArray());
        }

        private static bool AddKeyToTheEndOfList(ICollection<string> list, string key)
        {
            // Always reports a change, so the order is sent after every create whenever an order
            // is loaded.
            list.Add(key);
            return true;
        }

        private static bool AddKeyToTheStartOfList(IList<string> list, string key)
        {
            list.Insert(0, key);
            return true;
        }

        private void UpdateWatchListOrder(Predicate<IList<string>> watchlistOrderKeysAction)
        {
            // Without a loaded order nothing is edited or sent, so a create or removal then leaves
            // the order untouched.
            if (_cloudWatchlistOrderProvider.WatchlistOrder == null)
            {
                return;
            }

            // The action edits ItemKeys in place on the provider's order object, and that same
            // object is then sent.
            if (watchlistOrderKeysAction(_cloudWatchlistOrderProvider.WatchlistOrder.ItemKeys))
            {
                _cloudWatchlistService.UpdateWatchListOrder(_cloudWatchlistOrderProvider.WatchlistOrder);
            }
        }
    }
}
