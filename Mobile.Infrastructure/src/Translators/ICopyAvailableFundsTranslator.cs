/*
 * Converts a protobuf available-funds response into the domain AvailableFundsInfo.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Followers;

namespace Mobile.Infrastructure.Translators
{
    public interface ICopyAvailableFundsTranslator
    {
        AvailableFundsInfo ToDomain(ProtoJMAvailableFundsRes protoResponse);
    }
}
