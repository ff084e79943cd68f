/*
 * MarginCallPersister implements IMarginCallPersister and has no members.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    public class MarginCallPersister : IMarginCallPersister
    {
    }
}
