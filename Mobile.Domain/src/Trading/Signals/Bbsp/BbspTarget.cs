using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.ReferenceCounter;

namespace Mobile.Domain.Trading.Signals.Bbsp
{
    /// <summary>
    /// The BBSP target of one symbol alias; it is ready once data has been loaded into it with Update.
    /// </summary>
    public class BbspTarget : ReadyStatusProviderBase, IBbspTarget
    {
        public BbspTarget(string symbolAlias)
        {
            SymbolAlias = symbolAlias;
        }

        public event Action Updated;

        public string SymbolAlias { get; }

        public IBbspTargetData Data { get; private set; }

        public void Update(IBbspTargetData data)
        {
            Data = data;
            IsReady = true;
            Updated?.Invoke();
        }
    }
}
