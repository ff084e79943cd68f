/*
 * One disposable tutorial step: its state, text, progress bar value, flags for event handling and
 * the balance line, and a click command.
 */
using Core.Binding.Core;
using Mobile.Domain.Tutorial.StateMachine;
using System;

namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    public interface ITutorialStepViewModel : IDisposable
    {
        IMobileCommand ClickCommand { get; }
        ITutorialState State { get; }
        bool HandleEvents { get; }
        bool ShowBalanceLine { get; }
        int ProgressBarValue { get; }
        string Text { get; }
    }
}
