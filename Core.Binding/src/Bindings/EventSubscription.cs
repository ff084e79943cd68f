/*
 * Attaches a parameterless callback to an event whose handler type is only known at run time, by
 * compiling a delegate that matches that type.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Core.Binding.Bindings
{
    internal sealed class EventSubscription : IDisposable
    {
        private readonly object _target;
        private readonly EventInfo _event;
        private Delegate _handler;

        /// <summary>
        /// Subscribes a callback to an event of any delegate type; the event's arguments are ignored.
        /// </summary>
        public EventSubscription(object target, EventInfo eventInfo, Action callback)
        {
            _target = target;
            _event = eventInfo;
            var parameters = eventInfo.EventHandlerType.GetMethod("Invoke").GetParameters()
                .Select(parameter => Expression.Parameter(parameter.ParameterType, parameter.Name))
                .ToArray();
            // For EventHandler<TextChangedEventArgs> this compiles (sender, e) => callback(), a
            // delegate of the event's own type, which AddEventHandler requires.
            _handler = Expression.Lambda(eventInfo.EventHandlerType, Expression.Invoke(Expression.Constant(callback)), parameters).Compile();
            _event.AddEventHandler(_target, _handler);
        }

        public void Dispose()
        {
            // The same delegate instance is kept for removal, and clearing it afterwards makes a
            // second Dispose do nothing.
            if (_handler == null)
            {
                return;
            }

            _event.RemoveEventHandler(_target, _handler);
            _handler = null;
        }
    }
}
