namespace Mobile.ViewModels.Tutorial.StepViewModels
{
    /// <summary>
    /// One action that moves the screen to the position tab for the tutorial.
    /// </summary>
    public interface IOpenPositionTabForTutorialService
    {
        void MoveToPositionTab();
    }
}
