/*
 * Command contract that adds no members to IMobileCommand and only gives the command its own type.
 */
namespace Mobile.ViewModels.TestTools.NewBPA
{
    public interface IDownloadNewBpaProxyListCommand : Core.Binding.Core.IMobileCommand
    {
    }
}
