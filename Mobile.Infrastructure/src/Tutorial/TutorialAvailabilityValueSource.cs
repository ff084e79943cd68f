/*
 * Turns the tutorial's current state into a bool that says whether the tutorial is still
 * available. The value is recalculated on the main thread whenever the current-step source is
 * invalidated.
 */
using Core.Container.Attributes;
using Core.Tools.Threading;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.Domain.Tutorial.StateMachine.TutorialStates;
using Mobile.Domain.ValueSources;

namespace Mobile.Infrastructure.Tutorial
{
    [Export(typeof(ITutorialAvailabilityValueSource))]
    public class TutorialAvailabilityValueSource : ValueSource<bool>, ITutorialAvailabilityValueSource
    {
        private readonly IEagerValueSource<ITutorialState> _tutorialCurrentStepValueSource;

        /// <summary>
        /// Must be constructed on the main thread; the step source is wrapped as eager on the main
        /// thread, and its invalidation is forwarded to this source.
        /// </summary>
        public TutorialAvailabilityValueSource(ITutorialCurrentStepValueSource tutorialCurrentStepValueSource) : base(ThreadKind.Main)
        {
            ThreadAssert.IsMain();
            _tutorialCurrentStepValueSource = tutorialCurrentStepValueSource.AsEager(ThreadKind.Main);
            _tutorialCurrentStepValueSource.Invalidated += OnTutorialCurrentStepValueSourceInvalidated;
        }

        protected override bool CalculateValue()
        {
            var currentState = _tutorialCurrentStepValueSource.Value;
            // No state, a finished state or a "not now" state each mean unavailable; any other
            // state counts as available.
            if (currentState == null || currentState is IFinishedTutorialState || currentState is INotNowTutorialState)
            {
                return false;
            }

            return true;
        }

        private void OnTutorialCurrentStepValueSourceInvalidated()
        {
            Invalidate();
        }

        /// <summary>
        /// Detaches the handler first, then disposes the eager wrapper created in the constructor.
        /// </summary>
        public void Dispose()
        {
            _tutorialCurrentStepValueSource.Invalidated -= OnTutorialCurrentStepValueSourceInvalidated;
            _tutorialCurrentStepValueSource.Dispose();
        }
    }
}
