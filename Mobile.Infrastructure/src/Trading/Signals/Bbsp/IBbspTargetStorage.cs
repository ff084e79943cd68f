/*
 * Keeps Bbsp targets by symbol alias: GetOrCreate returns an IRW handle, TargetCreated reports new
 * targets, and Update takes a batch of target data.
 */
using Mobile.Domain.ReferenceCounter;
using Mobile.Domain.Trading.Signals.Bbsp;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Trading.Signals.Bbsp
{
    public interface IBbspTargetStorage
    {
        IReadOnlyCollection<string> SymbolAliases { get; }

        IRW<IBbspTarget> GetOrCreate(string symbolAlias);

        event Action<IBbspTarget> TargetCreated;

        void Update(IReadOnlyCollection<IBbspTargetData> bbspTargetDatas);
    }
}
