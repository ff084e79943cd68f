using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Extensions;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    /// <summary>
    /// Symbol categories by id, with their asset classes. The list is requested each time the server connection
    /// becomes ready, and the repository is ready once it is in (or refused: then every id is unknown); a symbol of
    /// an unknown id is translated without category and asset class.
    /// </summary>
    public sealed class SymbolCategoryRepository : ReadyStatusProviderBase, ISymbolCategoryRepository
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IAssetClassRepository _assetClassRepository;
        private readonly Dictionary<long, SymbolCategory> _categories = new Dictionary<long, SymbolCategory>();
        private IReadOnlyList<ProtoSymbolCategory> _protoCategories = new ProtoSymbolCategory[0];

        public SymbolCategoryRepository(IServerCommunicator serverCommunicator, IAssetClassRepository assetClassRepository)
            : base(ThreadKind.Main)
        {
            _serverCommunicator = serverCommunicator;
            _assetClassRepository = assetClassRepository;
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
            var assetClass = proto == null ? null : _assetClassRepository.AssetClasses.FirstOrDefault(a => a.Id == proto.AssetClassId);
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
            _serverCommunicator.SendRequestAsPromise(new ProtoSymbolCategoryListReq()).OnCompleted(result =>
            {
                _protoCategories = (result.Response as ProtoSymbolCategoryListRes)?.SymbolCategory.ToArray() ?? new ProtoSymbolCategory[0];
                _categories.Clear();
                // A category needs its asset class.
                _assetClassRepository.ReadyAsync().ContinueWith(_ => IsReady = true, TaskScheduler.FromCurrentSynchronizationContext());
            });
        }
    }
}
