/*
 * Creates the start-copying command from the strategy context, the amount value source, a
 * validator and the start-copying view model itself, which is passed in as a dependency.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Apps.CopyApp.Copying.RestartCopying;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.StartCopying
{
	public interface IStartCopyingCommandFactory
	{
		IStartCopyingCommand Create(IStrategyContext strategyContext, IAmountVariableValueSource amountValueSource, IStartCopyingViewModelValidator startCopyingViewModelValidator, IStartCopyingViewModel startCopyingViewModel);
	}
}
