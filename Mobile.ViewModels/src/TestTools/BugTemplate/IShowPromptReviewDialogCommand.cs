/*
 * Marker command type for showing the prompt dialog. It adds no members.
 */
namespace Mobile.ViewModels.TestTools.BugTemplate
{
    public interface IShowPromptReviewDialogCommand : Core.Binding.Core.IMobileCommand
    {
    }
}
