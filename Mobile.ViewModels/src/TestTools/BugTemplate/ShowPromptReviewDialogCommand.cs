/*
 * Command that opens the prompt review dialog through its service when executed on the main
 * thread.
 */
using Core.Container.Attributes;
using Mobile.Domain.PromptReview;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Dialogs.PromptReview;

namespace Mobile.ViewModels.TestTools.BugTemplate
{
	[Export(InstanceKind.ReusableSingle, typeof(IShowPromptReviewDialogCommand))]
	public class ShowPromptReviewDialogCommand : MobileCommandBase, IShowPromptReviewDialogCommand
	{
		readonly IPromptReviewDialogService _promptReviewDialogService;


		public ShowPromptReviewDialogCommand(IPromptReviewDialogService promptReviewDialogService)
			: base(true, false)
		{
			_promptReviewDialogService = promptReviewDialogService;
		}

		protected override void ExecuteForMainThread()
		{
			// Always passes the same decimal parameter, 10.
			_promptReviewDialogService.Show(new PromptReviewParameters(10m));
		}
	}
}
