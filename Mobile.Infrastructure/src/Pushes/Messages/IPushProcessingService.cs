/*
 * Queues raw push payloads; StartProcessing takes the main component context used for processing.
 */
using Core.Container;

namespace Mobile.Infrastructure.Pushes.Messages
{
    public interface IPushProcessingService
    {
        void Enqueue(IPushData pushData);
        void StartProcessing(IComponentContext mainContainer);
    }
}
