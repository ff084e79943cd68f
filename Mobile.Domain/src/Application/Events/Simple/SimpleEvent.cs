/*
 * Event whose Raise calls OnEvent on each listener; it runs on the main thread by default or on
 * the given thread kind.
 */
using Core.Tools.Threading;

namespace Mobile.Domain.Application.Events.Simple
{
    public class SimpleEvent : Event<ISimpleEventListener>, ISimpleEvent
    {
        public SimpleEvent(ThreadKind threadKind) : base(threadKind)
        {
        }

        public SimpleEvent()
        {
            
        }

        public void Raise()
        {
            ForEachListener(listener => listener.OnEvent());
        }
    }
}
