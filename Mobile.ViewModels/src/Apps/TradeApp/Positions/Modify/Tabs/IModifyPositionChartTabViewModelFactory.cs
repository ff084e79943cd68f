/*
 * Declares a factory that builds the modify-position chart tab from a chart JSON context, the
 * symbol context, the position context and its view model.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionChartTabViewModelFactory
    {
        IModifyPositionChartTabViewModel Create(IChartJsonContext chartJsonContext, ISymbolContext symbolContext, IPositionContext positionContext, IPositionContextViewModel positionContextViewModel);
    }
}
