using Mobile.Domain.Context;
using Mobile.Domain.Trading.Signals.Common;
using Mobile.ViewModels.Apps.TradeApp.Autochartists;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Chart.Targets.Common.Context;
using Mobile.ViewModels.Chart.Targets.Common.Trade;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Details;
using Mobile.ViewModels.Services;
using System.Collections.Generic;
using Core.Container;
using Mobile.ViewModels.Chart.Targets.TradingCentral.Trade.DataProvider;
using Mobile.ViewModels.Services.Application;

namespace Mobile.ViewModels.Apps.Blotter.Items.Target
{
    public interface IBlotterTargetDetailsViewModel : ITradingCentralTargetDetailsViewModel
    {
        IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems { get; }
    }
}
