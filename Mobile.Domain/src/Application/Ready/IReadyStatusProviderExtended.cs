/*
 * Extension of IReadyStatusProvider that adds no members; ReadyStatusProviderBase implements it.
 */
namespace Mobile.Domain.Application.Ready
{
    public interface IReadyStatusProviderExtended : IReadyStatusProvider
    {
    }
}
