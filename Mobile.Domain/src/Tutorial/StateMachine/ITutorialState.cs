/*
 * Describes one tutorial step as shown: its step and id, text loaded asynchronously, animation
 * file, optional button and progress bar, and whether it handles events; states are disposable.
 */
using System;
using System.Threading.Tasks;

namespace Mobile.Domain.Tutorial.StateMachine
{
    public interface ITutorialState : IDisposable
    {
        TutorialStep TutorialStep { get; }

        string Id { get; }

        bool HandleEvents { get; }

        Task<string> GetText();

        string AnimationFileName { get; }

        bool ShowBalanceLine { get; }

        bool HasButton { get; }

        string ButtonName { get; }

        bool HasProgressBar { get; }

        /// <summary>
        /// Both increases are nullable, so a state may give an absolute increase, a percent
        /// increase or neither.
        /// </summary>
        int? AbsoluteProgressBarValueIncrease { get; }

        double? PercentProgressBarValueIncrease { get; }
    }
}
