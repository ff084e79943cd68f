/*
 * Target details view model that also exposes the toolbar items for the feed's details screen.
 */
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using System.Collections.Generic;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public interface IBlotterTargetDetailsViewModel : ITradingCentralTargetDetailsViewModel
    {
        IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems { get; }
    }
}
