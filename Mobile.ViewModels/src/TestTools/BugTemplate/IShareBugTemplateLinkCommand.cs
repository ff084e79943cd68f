/*
 * Marker command type for sharing the bug template link.
 */
namespace Mobile.ViewModels.TestTools.BugTemplate
{
    public interface IShareBugTemplateLinkCommand : Core.Binding.Core.IMobileCommand
    {
    }
}
