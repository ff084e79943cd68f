namespace Mobile.ViewModels.TestTools.Tutorial
{
    /// <summary>
    /// Command contract that adds no members to IMobileCommand and only gives the command its own
    /// type.
    /// </summary>
    public interface IResetTutorialCommand : Core.Binding.Core.IMobileCommand
    {
    }
}
