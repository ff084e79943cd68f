/*
 * Implements IProtoOrderToOrderTranslator while declaring no members of its own.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public class ProtoOrderToOrderTranslator : IProtoOrderToOrderTranslator
    {
    }
}
