/*
 * Ties a target event to a command found through a source path: EventSubscription attaches the
 * callback, and SourcePath follows the data context.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using Core.Binding.Core;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// Runs the bound command when the target's event is raised, if the command can execute then.
    /// </summary>
    internal sealed class EventCommandBinding : IMvxUpdateableBinding
    {
        private readonly SourcePath _source;
        private readonly EventSubscription _subscription;

        public EventCommandBinding(object target, EventInfo targetEvent, LambdaExpression sourceExpression)
        {
            _source = new SourcePath(sourceExpression);
            _subscription = new EventSubscription(target, targetEvent, OnTargetEvent);
        }

        public object DataContext
        {
            set { _source.DataContext = value; }
        }

        public void Dispose()
        {
            _subscription.Dispose();
            _source.Dispose();
        }

        private void OnTargetEvent()
        {
            // The command is read when the event fires, so a command replaced on the view model
            // takes effect without rebinding; an unreadable path or a value that is not a command
            // does nothing.
            if (_source.TryGetValue(out var value) && value is IMobileCommand command && command.CanExecute())
            {
                command.Execute();
            }
        }
    }
}
