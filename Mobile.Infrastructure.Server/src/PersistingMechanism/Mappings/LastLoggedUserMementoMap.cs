/*
 * Registers the last-logged-trader memento for persistence. The root map stores its
 * LastLoggedTraders dictionary as a whole, and LastLoggedTraderMementoMap maps the two fields of
 * each entry.
 */
using Core.Mapper.Configuration;
using Mobile.Infrastructure.Server.PersistingMechanism.Users;

namespace Mobile.Infrastructure.Server.PersistingMechanism.Mappings
{
    public class LastLoggedUserMementoMap : ClassMap<LastLoggedUserMemento>
    {
        public LastLoggedUserMementoMap()
        {
            MapAsDictionary(memento => memento.LastLoggedTraders, (memento, value) => memento.LastLoggedTraders = value);
        }
    }

    /// <summary>
    /// Each dictionary value holds only BrokerName and TraderLogin; the dictionary key carries the
    /// CId user id.
    /// </summary>
    public class LastLoggedTraderMementoMap : ClassMap<LastLoggedTraderMemento>
    {
        public LastLoggedTraderMementoMap()
        {
            Map(memento => memento.BrokerName, (memento, value) => memento.BrokerName = value);
            Map(memento => memento.TraderLogin, (memento, value) => memento.TraderLogin = value);
        }
    }
}
