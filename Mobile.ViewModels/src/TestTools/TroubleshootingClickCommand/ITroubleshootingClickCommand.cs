namespace Mobile.ViewModels.TestTools.TroubleshootingClickCommand
{
    /// <summary>
    /// Command contract that adds no members to IMobileCommand and only gives the command its own
    /// type.
    /// </summary>
    public interface ITroubleshootingClickCommand : Core.Binding.Core.IMobileCommand
    {
    }
}
