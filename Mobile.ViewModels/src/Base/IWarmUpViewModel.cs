namespace Mobile.ViewModels.Base
{
    /// <summary>A page created ahead of its first navigation so that it opens without delay.</summary>
    public interface IWarmUpViewModel
    {
    }

    /// <summary>A warmed-up page that is opened with parameters of type TParameter.</summary>
    public interface IWarmUpViewModel<TParameter> : IWarmUpViewModel
    {
    }
}
