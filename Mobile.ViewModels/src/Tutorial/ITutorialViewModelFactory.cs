namespace Mobile.ViewModels.Tutorial
{
    /// <summary>
    /// Creates a tutorial view model with no arguments; the caller disposes it.
    /// </summary>
    public interface ITutorialViewModelFactory
    {
        ITutorialViewModel Create();
    }
}
