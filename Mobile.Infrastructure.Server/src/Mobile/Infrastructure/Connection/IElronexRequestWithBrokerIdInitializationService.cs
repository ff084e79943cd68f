/*
 * Performs initialization on a given IElronexRequestWithBrokerId request and returns nothing.
 */
using Core.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Connection
{
    public interface IElronexRequestWithBrokerIdInitializationService
    {
        void Initialize(IElronexRequestWithBrokerId request);
    }
}
