/*
 * Declares ProtoAdditionalChannelTranslator as an IProtoAdditionalChannelTranslator with no
 * members of its own.
 */
namespace Mobile.Infrastructure.Server.Translators
{
    public class ProtoAdditionalChannelTranslator : IProtoAdditionalChannelTranslator
    {
    }
}
