namespace Mobile.ViewModels.TestTools.UIThreadPolicyViolation
{
    /// <summary>
    /// Command contract that adds no members to IMobileCommand and only gives the command its own
    /// type.
    /// </summary>
    public interface IUIThreadPolicyViolationToggleCommand : Core.Binding.Core.IMobileCommand
    {
    }
}
