/*
 * Immutable analytic event holding a step name string and an int progress value; progress has no
 * enforced range.
 */
using System;

namespace Mobile.Domain.Analytic.Events.Tutorial
{
    public class TutorialStepPassedEvent : IAnalyticEvent
    {
        public TutorialStepPassedEvent(string step, int progress)
        {
            Step = step;
            Progress = progress;
        }

        public string Step { get; }
        public int Progress { get; }
    }
}
