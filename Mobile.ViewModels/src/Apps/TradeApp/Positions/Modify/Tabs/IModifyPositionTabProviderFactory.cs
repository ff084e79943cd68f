/*
 * Declares a factory for the modify-position tab provider. It takes the size, trade side,
 * position, symbol and local chart JSON contexts, the close-screen service, and the symbol info
 * and position context view models.
 */
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Services.Navigation.CloseScreen;
using Mobile.ViewModels.Symbols.Info;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs
{
    public interface IModifyPositionTabProviderFactory
    {
        IModifyPositionTabProvider Create(ISizeContext sizeContext, IContext<TradeSide> tradeSideContext, ICloseScreenService closeScreenService, IPositionContext positionContext, ISymbolInfoContextViewModel symbolInfoContextViewModel, ISymbolContext symbolContext, IPositionContextViewModel positionContextViewModel, IChartJsonContext localChartContext);
    }
}
