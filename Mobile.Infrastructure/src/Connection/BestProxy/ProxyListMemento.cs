using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Connection.BestProxy
{
    /// <summary>
    /// The proxy list last chosen, kept so known routes survive an app restart.
    /// </summary>
    public class ProxyListMemento : IRootMemento, IStorableMemento
    {
        public List<ServerProxyInfoMemento> Proxies { get; set; } = new List<ServerProxyInfoMemento>();
    }
}
