using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Users
{
    /// <summary>
    /// The trading account each CId user logged in with last, keyed by CId user id.
    /// </summary>
    public class LastLoggedUserMemento : IRootMemento
    {
        public Dictionary<long, LastLoggedTraderMemento> LastLoggedTraders { get; set; } = new Dictionary<long, LastLoggedTraderMemento>();
    }

    public class LastLoggedTraderMemento
    {
        public string BrokerName { get; set; }
        public long TraderLogin { get; set; }
    }
}
