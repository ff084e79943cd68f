/*
 * Converts one protobuf follower into a Follower, using a strategy provider the caller has already
 * resolved.
 */
using Core.Protobuf.JavaMirror.Messages;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.StrategyProviders;

namespace Mobile.Infrastructure.Translators
{
    public interface IFollowerSingleTranslator
    {
        Follower ToDomain(ProtoJMFollower proto, IStrategyProvider strategyProvider);
    }
}
