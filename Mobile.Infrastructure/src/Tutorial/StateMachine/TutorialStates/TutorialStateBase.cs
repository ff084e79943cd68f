/*
 * Gives every tutorial state its shared defaults: the step it represents, no Id, events handled,
 * no animation, no balance line, no button, a "Next" button label and a visible progress bar.
 * GetText yields a null text, and Dispose does nothing. Subclasses override these defaults and
 * call base.Dispose last. Each subclass must supply both progress increases, and the states shown
 * set one value while leaving the other null.
 */
using Mobile.Domain.Tutorial;
using Mobile.Domain.Tutorial.StateMachine;
using Mobile.LocalizedStrings;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Tutorial.StateMachine.TutorialStates
{
    public abstract class TutorialStateBase : ITutorialState
    {
        protected TutorialStateBase(TutorialStep tutorialStep)
        {
            TutorialStep = tutorialStep;
        }

        #region Properties

        public virtual string Id { get; } = null;
        public TutorialStep TutorialStep { get; }
        /// <summary>
        /// Defaults to true. The wait-for-profit step turns this off.
        /// </summary>
        public virtual bool HandleEvents { get; } = true;
        public virtual string AnimationFileName { get; } = null;
        public virtual bool ShowBalanceLine { get; } = false;
        public virtual bool HasButton { get; } = false;
        public virtual string ButtonName => MobileStrings.Next;
        public virtual bool HasProgressBar { get; } = true;
        public abstract int? AbsoluteProgressBarValueIncrease { get; }
        public abstract double? PercentProgressBarValueIncrease { get; }

        #endregion

        #region Methods

        public virtual Task<string> GetText()
        {
            // The task completes at once with null for steps that show no text.
            return Task.FromResult<string>(null);
        }

        public virtual void Dispose()
        {
        }

        #endregion
    }
}
