/*
 * Implements IProtoPositionDetailsResGetSymbolIdService while declaring no members of its own.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public class ProtoPositionDetailsResGetSymbolIdService : IProtoPositionDetailsResGetSymbolIdService
    {
    }
}
