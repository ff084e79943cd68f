/*
 * Converts a protobuf message into the domain IAutochartist.
 */
using Core.Protobuf.CId.Messages;
using Mobile.Domain.Autochartist;

namespace Mobile.Infrastructure.Translators
{
    public interface IAutochartistTranslator
    {
        IAutochartist ToDomain(ProtoCIDAutochartist proto);
    }
}
