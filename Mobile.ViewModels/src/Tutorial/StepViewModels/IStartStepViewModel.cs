namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    /// <summary>
    /// Start step of the tutorial, with the same members as any tutorial step.
    /// </summary>
    public interface IStartStepViewModel : ITutorialStepViewModel
    {
    }
}
