/*
 * Declares IMarginCallPersister, an interface with no members.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Alerts
{
    public interface IMarginCallPersister
    {
    }
}
