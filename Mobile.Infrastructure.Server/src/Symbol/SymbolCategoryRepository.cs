using System.Collections.Generic;
using System.Linq;
using Core.Protobuf.Server.Common;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Symbol categories by id, with their asset classes. Both lists are requested each time the server connection
    /// becomes ready, and the repository is ready once they are in while the connection is (a refused list counts as empty); a symbol of an
    /// unknown category is translated without category and asset class.
    /// </summary>
    public sealed class SymbolCategoryRepository : ReadyStatusProviderBase, ISymbolCategoryRepository
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IAssetClassTranslator _assetClassTranslator;
        private readonly Dictionary<long, SymbolCategory> _categories = new Dictionary<long, SymbolCategory>();
        private IReadOnlyList<ProtoSymbolCategory> _protoCategories = new ProtoSymbolCategory[0];
        private IReadOnlyList<IAssetClass> _assetClasses = new IAssetClass[0];

        public SymbolCategoryRepository(IServerCommunicator serverCommunicator, IAssetClassTranslator assetClassTranslator)
            : base(ThreadKind.Main)
        {
            _serverCommunicator = serverCommunicator;
            _assetClassTranslator = assetClassTranslator;
            _serverCommunicator.IsReadyChanged += OnServerCommunicatorIsReadyChanged;
            if (_serverCommunicator.IsReady)
            {
                Load();
            }
        }

        public SymbolCategory GetById(long symbolCategoryId)
        {
            if (_categories.TryGetValue(symbolCategoryId, out var category))
            {
                return category;
            }

            var proto = _protoCategories.FirstOrDefault(c => c.Id == symbolCategoryId);
            var assetClass = proto == null ? null : _assetClasses.FirstOrDefault(a => a.Id == proto.AssetClassId);
            if (assetClass == null)
            {
                return null;
            }

            category = new SymbolCategory(proto.Id, assetClass) { Name = proto.Name, SortingNumber = proto.SortingNumber };
            _categories[symbolCategoryId] = category;
            return category;
        }

        private void OnServerCommunicatorIsReadyChanged()
        {
            if (_serverCommunicator.IsReady)
            {
                Load();
            }
            else
            {
                IsReady = false;
            }
        }

        private void Load()
        {
            _serverCommunicator.SendRequestAsPromise(new ProtoAssetClassListReq()).OnCompleted(assetClasses =>
            {
                _serverCommunicator.SendRequestAsPromise(new ProtoSymbolCategoryListReq()).OnCompleted(categories =>
                {
                    // A load whose connection went away in between counts for nothing; the next ready connection loads again.
                    if (!_serverCommunicator.IsReady)
                        return;
                    _assetClasses = (assetClasses.Response as ProtoAssetClassListRes)?.AssetClass.Select(_assetClassTranslator.ToDomain).ToArray() ?? new IAssetClass[0];
                    _protoCategories = (categories.Response as ProtoSymbolCategoryListRes)?.SymbolCategory.ToArray() ?? new ProtoSymbolCategory[0];
                    _categories.Clear();
                    IsReady = true;
                });
            });
        }
    }
}
