/*
 * Creates the target details view model from a symbol context and from a target context typed to
 * ITradingCentralTarget.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Chart.Targets.Common.Context;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public interface IBlotterTargetDetailsViewModelFactory
    {
        IBlotterTargetDetailsViewModel Create(
            ISymbolContext symbolContext,
            ITargetContext<ITradingCentralTarget> targetContext);
    }
}
