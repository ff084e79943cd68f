/*
 * Parameter type for the blotter page; it carries no values.
 */
namespace Mobile.ViewModels.Apps.Blotter
{
	public class BlotterAppViewModelParameters
	{
	}
}
