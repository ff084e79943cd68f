namespace Mobile.ViewModels.Base
{
    /// <summary>A page kept as one instance: navigating to it again brings back the same page, and closing it does not dispose it.</summary>
    public interface ISingletonNavigatableViewModel : INavigatableViewModel
    {
    }
}
