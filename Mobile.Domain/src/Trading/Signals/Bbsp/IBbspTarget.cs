using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.ReferenceCounter;

namespace Mobile.Domain.Trading.Signals.Bbsp
{
    /// <summary>
    /// The target of one symbol alias; it is ready once its data arrived.
    /// </summary>
    public interface IBbspTarget : ITarget, IReadyStatusProvider
    {
        string SymbolAlias { get; }

        /// <summary>Null until the first data arrive.</summary>
        IBbspTargetData Data { get; }

        event Action Updated;

        void Update(IBbspTargetData data);
    }
}
