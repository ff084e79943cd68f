/*
 * Contract for the investment-selection dialog, pairing broker entries held in a UI-thread
 * collection with the shared selection context they are chosen within.
 */
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
	public interface ISelectInvestmentDialogFragmentViewModel : ISimpleDialogViewModel
	{
		IUIThreadCollection<ISelectInvestmentBrokerViewModel> Brokers { get; }
		ISelectInvestmentContext SelectInvestmentContext { get; }
	}
}
