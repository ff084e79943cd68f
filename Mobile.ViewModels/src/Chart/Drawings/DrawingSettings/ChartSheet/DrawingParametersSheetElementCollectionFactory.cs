/*
 * Turns a chart drawing into the ordered list of elements shown on its parameters sheet. Create
 * runs a lazy iterator into an array, so each element object is built at call time. Each element
 * is also given a lambda that builds its actual parameter view models later, only when the element
 * invokes it. Text drawings are handed off whole to the text sheet factory. A drawing with lines
 * gets fixed line-width, dash and color elements, then one toggle or slider for each optional
 * interface it implements, then the magnet element. Any other drawing, including null, yields an
 * empty array.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Selection;
using Mobile.Domain.Drawings.Text;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Text;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet
{
    [Export(typeof(IDrawingParametersSheetElementCollectionFactory), ExportScope.Chart)]
    public sealed class DrawingParametersSheetElementCollectionFactory : IDrawingParametersSheetElementCollectionFactory
    {
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;
        private readonly IDrawingParameterViewModelFactory _parameterFactory;
        private readonly ITextDrawingSheetParametersFactory _textDrawingSheetParametersFactory;

        public DrawingParametersSheetElementCollectionFactory(IDrawingParameterViewModelFactory parameterFactory,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            ITextDrawingSheetParametersFactory textDrawingSheetParametersFactory)
        {
            _parameterFactory = parameterFactory;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
            _textDrawingSheetParametersFactory = textDrawingSheetParametersFactory;
        }

        /// <summary>
        /// ToArray runs CreateEnumerable to completion here; without it, each enumeration by the
        /// caller would construct new element view models.
        /// </summary>
        public IDrawingParametersSheetParameterViewModel[] Create(IMainThreadDrawing drawing) => CreateEnumerable(drawing).ToArray();

        private IEnumerable<IDrawingParametersSheetParameterViewModel> CreateEnumerable(IMainThreadDrawing drawing)
        {
            // Cases are tested top to bottom, so a drawing that is both IMainThreadText and
            // IMainThreadDrawingWithLines gets only the text elements. A null drawing, or one
            // matching neither case, falls out of the switch and the sequence is empty.
            switch (drawing)
            {
                case IMainThreadText textDrawing:
                    // The text factory decides the whole text sheet, and its results are passed
                    // through unchanged and in its order.
                    foreach (var createdParameter in _textDrawingSheetParametersFactory.Create(textDrawing))
                    {
                        yield return createdParameter;
                    }
                    break;
                    
                case IMainThreadDrawingWithLines drawingWithLines:
                    // Line width, dash and color are yielded for every line drawing, in that
                    // order, before any optional element.
                    yield return new DrawingParametersSheetParameterViewModel(
                        _mobileRelayCommandFactory,
                        () => _parameterFactory.CreateLineWidthParameter(drawingWithLines).AsEnumerable<INamedParameterViewModel>(),
                        SheetDrawingParameterIcon.LineWidth);
                     
                    yield return new DrawingParametersSheetParameterViewModel(
                        _mobileRelayCommandFactory,
                        () => _parameterFactory.CreateLineDashParameter(drawingWithLines).AsEnumerable<INamedParameterViewModel>(),
                        SheetDrawingParameterIcon.LineDash);
                        
                    // The color getter is a lambda, so the element reads the drawing's current
                    // Argb each time it is called rather than the value at creation.
                    yield return new DrawingParametersSheetColorParameterViewModel(
                        () => drawingWithLines.Argb,
                        _mobileRelayCommandFactory,
                        () => _parameterFactory.CreateColorRowParameter(drawingWithLines).AsEnumerable<INamedParameterViewModel>(),
                        SheetDrawingParameterIcon.Color,
                        drawing,
                        true);

                    // Each optional check is independent of the others. For example, a line
                    // drawing that implements only the extend-to-infinity and opacity interfaces
                    // yields width, dash, color, infinity toggle, opacity slider and magnet: six
                    // elements.
                    if (drawing is IDrawingWithExtendToInfinityOption drawingWithExtendToInfinity)
                    {
                        // The getter and setter close over the drawing, so flipping the toggle
                        // writes straight to the drawing's property and reading it always reflects
                        // the live value.
                        yield return new DrawingParametersSheetToggleParameterViewModel(
                            drawing,
                            () => drawingWithExtendToInfinity.ExtendToInfinity,
                            value => drawingWithExtendToInfinity.ExtendToInfinity = value,
                            _mobileRelayCommandFactory,
                            SheetDrawingParameterIcon.Infinity);
                    }
                        
                    if (drawing is IDrawingWithShowAngleOption drawingWithShowAngle)
                    {
                        yield return new DrawingParametersSheetToggleParameterViewModel(
                            drawing,
                            () => drawingWithShowAngle.ShowAngle,
                            value => drawingWithShowAngle.ShowAngle = value,
                            _mobileRelayCommandFactory,
                            SheetDrawingParameterIcon.Angle);
                    }

                    if (drawing is IDrawingWithOpacity drawingWithOpacity)
                    {
                        yield return new DrawingParametersSheetParameterViewModel(
                            _mobileRelayCommandFactory,
                            () => _parameterFactory.CreateOpacitySlider(drawingWithOpacity).AsEnumerable<INamedParameterViewModel>(),
                            SheetDrawingParameterIcon.Opacity);
                    }

                    if (drawing is IShowPrices drawingWithShowPrices)
                    {
                        yield return new DrawingParametersSheetToggleParameterViewModel(
                            drawing,
                            () => drawingWithShowPrices.ShowPrices,
                            value => drawingWithShowPrices.ShowPrices = value,
                            _mobileRelayCommandFactory,
                            SheetDrawingParameterIcon.Price);
                    }

                    // The magnet element always comes last, after every optional element, and its
                    // lambda is typed to IParameterViewModel rather than INamedParameterViewModel
                    // like the others.
                    yield return new MagnetTypeSheetParameterViewModel(drawingWithLines,
                        _mobileRelayCommandFactory,
                        () => _parameterFactory.CreateThreeButtonsMagnetType(drawingWithLines).AsEnumerable<IParameterViewModel>(),
                        true);
                    break;
            }
        }
    }
}
