/*
 * Converts a domain object to a message returned as object; TDomainObject is contravariant.
 */
namespace Mobile.Infrastructure.Server.Connection.CId.Translators
{
    public interface ICIdCloudDomainToProtoTranslator<in TDomainObject>
    {
        object ToProto(TDomainObject domainObject);
    }
}
