/*
 * Event whose Raise passes one value to each listener's OnEvent; it runs on the main thread by
 * default or on the given thread kind.
 */
using Core.Tools.Threading;

namespace Mobile.Domain.Application.Events.Simple
{
    public class SimpleEvent<T> : Event<ISimpleEventListener<T>>, ISimpleEvent<T>
    {
        public SimpleEvent()
        {
            
        }

        public SimpleEvent(ThreadKind threadKind) : base(threadKind)
        {
        }

        public void Raise(T value)
        {
            ForEachListener(listener => listener.OnEvent(value));
        }
    }
}
