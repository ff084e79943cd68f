/*
 * The three answers to the chart tutorial prompt.
 */
namespace Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog
{
	public enum ChartTutorialConfirmationResult
	{
		NoThanks,
		Later,
		Start
	}
}
