/*
 * Builds a StrategyProvider from a protobuf provider, or a deleted StrategyProvider from a
 * protobuf follower.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Translators
{
    public interface IStrategyProviderTranslator
    {
        StrategyProvider ToDomain(ProtoJMStrategyProvider proto);

        StrategyProvider ToDeletedStrategyProvider(ProtoJMFollower protoFollower);
    }
}
