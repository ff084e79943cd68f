/*
 * Links a view action to an IViewInteraction reached through a source path, keeping at most one
 * subscription to its Requested event. A new data context and a source change both call
 * Resubscribe, which moves the subscription to whatever the path now yields.
 */
using System;
using System.Linq.Expressions;
using Core.Binding.Interaction;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// Calls the view's action each time the bound view interaction is requested. When the source
    /// path yields another interaction, the old one is let go.
    /// </summary>
    internal sealed class ViewInteractionBinding<TTarget> : IMvxUpdateableBinding
    {
        private readonly TTarget _target;
        private readonly Action<TTarget> _action;
        private readonly SourcePath _source;
        private IViewInteraction _interaction;

        public ViewInteractionBinding(TTarget target, Action<TTarget> action, LambdaExpression sourceExpression)
        {
            _target = target;
            _action = action;
            _source = new SourcePath(sourceExpression);
            _source.Changed += Resubscribe;
        }

        public object DataContext
        {
            set
            {
                _source.DataContext = value;
                Resubscribe();
            }
        }

        public void Dispose()
        {
            _source.Changed -= Resubscribe;
            _source.Dispose();
            // Passing null unsubscribes from the last interaction, so that interaction no longer
            // reaches this binding through its event.
            SetInteraction(null);
        }

        private void Resubscribe()
        {
            _source.TryGetValue(out var value);
            // A value that is not an IViewInteraction, or an unreadable path, counts as no
            // interaction and drops the current subscription.
            SetInteraction(value as IViewInteraction);
        }

        private void SetInteraction(IViewInteraction interaction)
        {
            // If the same instance comes back, the subscription is left as it is, so one request
            // never runs the action twice.
            if (ReferenceEquals(_interaction, interaction))
            {
                return;
            }

            if (_interaction != null)
            {
                _interaction.Requested -= OnRequested;
            }

            _interaction = interaction;
            if (_interaction != null)
            {
                _interaction.Requested += OnRequested;
            }
        }

        private void OnRequested(object sender, EventArgs args)
        {
            _action(_target);
        }
    }
}
