using System;
using Mobile.Domain.CId.Account;
using Mobile.Domain.ValueSources;

namespace Mobile.Domain.Tutorial
{
    /// <summary>The demo account the tutorial trades on; null until there is one.</summary>
    public interface IDemoAccountForTutorialValueSource : IValueSource<ICIdTraderAccount>
    {
    }
}
