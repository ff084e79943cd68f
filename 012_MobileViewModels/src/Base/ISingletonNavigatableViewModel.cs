namespace Mobile.ViewModels.Base
{
    /// <summary>A page kept as one instance: navigating to it again brings back the same page.</summary>
    public interface ISingletonNavigatableViewModel : INavigatableViewModel
    {
    }
}
