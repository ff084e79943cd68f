/*
 * Two-way conversion between a notification message type and its domain type.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface ICIdNotificationTranslatorBase<TProto, TDomain>
    {
        TDomain ToDomain(TProto proto);
        TProto ToProto(TDomain domain);
    }
}
