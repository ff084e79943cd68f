/*
 * Builds the settings rows for a horizontal line drawing: a coordinates header, then one price
 * row. The row's getter reads the drawing's price. Its setter writes the new price back and raises
 * the drawing's main-thread points-updated notification. Rows are produced lazily by yield, so
 * nothing is created until a caller enumerates the sequence, and each enumeration creates fresh
 * rows.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    [Export(InstanceKind.Shared, typeof(IHorizontalLineParametersFactory))]
    public class HorizontalLineParametersFactory : IHorizontalLineParametersFactory
    {
        public HorizontalLineParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
        {
            this._drawingParameterViewModelFactory = drawingParameterViewModelFactory;
        }

        public IEnumerable<INamedParameterViewModel> CreateParameters(IHorizontalLine drawing)
        {
            yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinates);

            yield return _drawingParameterViewModelFactory
                .CreatePriceParameter(drawing,
                                      () => drawing.Price,
                                      value =>
                                      {
                                          drawing.Price = value;
                                          // Without this raise, subscribers to the drawing's
                                          // main-thread points event are not told that the price
                                          // moved.
                                          drawing.RaisePointsUpdatedFromMainThread();
                                      });
        }

        private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;
    }
}
