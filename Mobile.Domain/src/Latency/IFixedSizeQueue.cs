/*
 * Queue of latency measurements sized by MaxSize. Count, IsFull and Any inspect its state, and
 * GetItems reads all entries at once.
 */
namespace Mobile.Domain.Latency
{
    public interface IFixedSizeQueue
    {
        int MaxSize { get; }

        int Count { get; }

        bool IsFull { get; }

        bool Any();

        ILatencyMeasurement[] GetItems();

        void Enqueue(ILatencyMeasurement value);

        ILatencyMeasurement Dequeue();

        void Clear();
    }
}
