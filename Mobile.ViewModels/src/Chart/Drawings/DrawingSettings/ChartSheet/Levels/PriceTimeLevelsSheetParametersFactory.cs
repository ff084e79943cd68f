/*
 * Builds the two level rows of a Fibonacci fan's settings sheet from the fan's price level array
 * and time level array. Each row gets one level editor per array entry. The editors are created
 * lazily, the first time the row's contained parameters are read.
 */
using System.Linq;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.Levels;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Levels
{
    /// <summary>
    /// Two rows, price levels first and time levels second; each row edits its own set of levels.
    /// </summary>
    public class PriceTimeLevelsSheetParametersFactory : IPriceTimeLevelsSheetParametersFactory
    {
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IDrawingParameterViewModelFactory _parameterFactory;

        public PriceTimeLevelsSheetParametersFactory(IDrawingParameterViewModelFactory parameterFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _parameterFactory = parameterFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        public IDrawingParametersSheetTextParameterViewModel[] CreateParameters(IMainThreadFibonacciFan fibonacciFan)
        {
            return new IDrawingParametersSheetTextParameterViewModel[]
            {
                CreateRow(MobileStrings.PriceLevels, fibonacciFan.PriceLevels, true),
                CreateRow(MobileStrings.TimeLevels, fibonacciFan.TimeLevels, false)
            };
        }

        private IDrawingParametersSheetTextParameterViewModel CreateRow(string title, IDrawingLevel[] levels, bool isGroupStarter)
        {
            // The level array is captured when the row is built, and one editor is made per level
            // in array order. An empty array yields a row with no editors.
            return new DrawingParametersSheetTextParameterViewModel(title, _mobileRelayCommandFactory,
                                                                    () => levels.Select(level => _parameterFactory.CreateDrawingLevelParameter(level)),
                                                                    isGroupStarter);
        }
    }
}
