/*
 * Holds the symbol alias list. The list is requested lazily from the server through a lazy request
 * sender and filled by a callback registered for ProtoSymbolAliasListRes. IsReady becomes true
 * when a list arrives and false whenever the server communicator stops being ready, while the last
 * list stays in Items. Dispose removes the event handler and the callback and disposes the sender.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Threading;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Aliases;
using Mobile.Infrastructure.Server.Repositories.Lazy;

namespace Mobile.Infrastructure.Server.Repositories.SymbolAliases;

[Export(InstanceKind.SingleInstance, typeof(ILazySymbolAliasesRepository))]
public class LazySymbolAliasesRepository : ReadyStatusProviderBase, IDisposable, ILazySymbolAliasesRepository
{
    private readonly ILazyRepositoryRequestSender _lazyRequestSender;
    private readonly IServerCommunicator _serverCommunicator;

    public LazySymbolAliasesRepository(IServerCommunicator serverCommunicator, ILazyRepositoryRequestSenderFactory lazyRepositoryRequestSenderFactory)
        : base(ThreadKind.CalledThread)
    {
        _serverCommunicator = serverCommunicator;
        // Each call of the lambda builds a new, empty alias list request.
        _lazyRequestSender = lazyRepositoryRequestSenderFactory.Create(() => new ProtoSymbolAliasListReq());

        _serverCommunicator.IsReadyChanged += OnCommunicatorIsReadyChanged;
        _serverCommunicator.RegisterCallback<ProtoSymbolAliasListRes>(OnSymbolAliasListReceived);
    }

    public void LoadSymbolAliasesIfNeeded()
    {
        _lazyRequestSender?.SendRequestIfNeeded();
    }

    /// <summary>
    /// Starts as an empty array, so readers never see null before the first reply.
    /// </summary>
    public IEnumerable<SymbolAlias> Items { get; private set; } = Array.Empty<SymbolAlias>();

    private void OnSymbolAliasListReceived(ProtoSymbolAliasListRes symbolAliasListRes, string messageId)
    {
        // The whole list is replaced, not merged, and ToArray materialises it so later reads do
        // not re-run the projection.
        Items = symbolAliasListRes.SymbolAlias.Select(ToDomain).ToArray();
        IsReady = true;
    }

    private static SymbolAlias ToDomain(ProtoSymbolAlias protoSymbolAlias)
    {
        return new SymbolAlias(
            protoSymbolAlias.Name,
            protoSymbolAlias.ShouldSerializeAutochartistAlias() ? protoSymbolAlias.AutochartistAlias : null,
            protoSymbolAlias.ShouldSerializeTradingCentralAlias() ? protoSymbolAlias.TradingCentralAlias : null);
    }

    private void OnCommunicatorIsReadyChanged()
    {
        // Only the drop to not-ready is handled here; readiness comes back only with the next
        // alias list reply.
        if (!_serverCommunicator.IsReady)
            IsReady = false;
    }

    public void Dispose()
    {
        _serverCommunicator.IsReadyChanged -= OnCommunicatorIsReadyChanged;
        _serverCommunicator.UnregisterCallback<ProtoSymbolAliasListRes>(OnSymbolAliasListReceived);
        _lazyRequestSender?.Dispose();
    }
}
