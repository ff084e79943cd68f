/*
 * Lets consumers receive freshly loaded assets through one event.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.Symbols;

namespace Mobile.Infrastructure.Server.Symbol
{
    public interface IAssetLoader
    {
        event Action<IEnumerable<IAsset>> Loaded;
    }
}
