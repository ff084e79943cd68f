/*
 * Converts between a color and its place in the picker. A scale position picks the main color, and
 * a 2-D area point blends that color toward white and black. CalculateColorsFromPosition runs
 * forward: X interpolates from white to the main color, then Y interpolates that result toward
 * black. CalculatePositionFromColor runs the inverse on the color's channels ordered by value. It
 * recovers Y from the largest channel, X from the smallest, and the position within the scale
 * range from the middle one. All interpolation goes through the range calculator; scale lookups go
 * through a scale calculator created once per color scale.
 */
using Core.Tools;
using Core.Tools.Chart;
using Core.Tools.System;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.ColorParts;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Range;
using Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Scale;

namespace Mobile.ViewModels.Controls.ColorPicker.Custom.Models.Calculations.Area
{
    /// <summary>
    /// Result of the inverse mapping: the main color at the recovered scale position, that
    /// position, and the area point as (X, Y).
    /// </summary>
    public class ColorAndScalePosition
    {
        public ColorAndScalePosition(Argb mainArgb, double colorScalePosition, Point colorAreaPosition)
        {
            MainArgb = mainArgb;
            ColorScalePosition = colorScalePosition;
            ColorAreaPosition = colorAreaPosition;
        }

        public Argb MainArgb { get; }
        public double ColorScalePosition { get; }
        public Point ColorAreaPosition { get; }
    }

    public class ColorAreaCalculator : IColorAreaCalculator
    {
        private const byte Black = 0;
        private const byte White = 255;
        private readonly IColorPartsCalculator _colorPartsCalculator;
        private readonly IColorRangeCalculator _colorRangeCalculator;
        private readonly IColorScaleCalculator _colorScaleCalculator;
        private readonly Argb _blackArgb = Argb.From(255, 0, 0, 0);
        private readonly Argb _whiteArgb = Argb.From(255, 255, 255, 255);

        public ColorAreaCalculator(IColorScale colorScale,
                                   IColorScaleCalculatorFactory colorScaleCalculatorFactory,
                                   IColorRangeCalculator colorRangeCalculator,
                                   IColorPartsCalculator colorPartsCalculator)
        {
            _colorRangeCalculator = colorRangeCalculator;
            _colorPartsCalculator = colorPartsCalculator;
            _colorScaleCalculator = colorScaleCalculatorFactory.Create(colorScale);
        }


        public MainAndCurrentColors CalculateColorsFromPosition(double colorScalePosition, in Point colorAreaPosition)
        {
            var mainArgb = _colorScaleCalculator.CalculateMainColor(colorScalePosition);
            // X = 0 gives white, X = 1 gives mainArgb, and X = 0.5 gives the midpoint of each
            // channel.
            var whiteToColor = _colorRangeCalculator.CalculateColor(_whiteArgb, mainArgb, colorAreaPosition.X);
            // Y = 0 keeps the blend, and Y = 1 gives black whatever X is.
            var blackToCurrentColor = _colorRangeCalculator.CalculateColor(whiteToColor, _blackArgb, colorAreaPosition.Y);
            return new MainAndCurrentColors(mainArgb, blackToCurrentColor);
        }

        public ColorAndScalePosition CalculatePositionFromColor(in Argb argb)
        {
            var sortedColorParts = _colorPartsCalculator.SortColorParts(argb);
            
            // The channel order selects a scale range and its position. That range's start and end
            // colors bound the search below.
            var positionColorRange = _colorScaleCalculator.GetStartingScalePositionFor(sortedColorParts);
            var startArgb = positionColorRange.ColorRange.StartArgb;
            var majorStartComponent = _colorPartsCalculator.GetColorPart(startArgb, sortedColorParts.Major);
            var majorTargetComponent = _colorPartsCalculator.GetColorPart(argb, sortedColorParts.Major);
            // Y is how far the major channel falls from its value in the range's start color
            // toward 0. For example, start 255 and target 204 give (204 - 255) / (0 - 255) = 0.2.
            var colorAreaYPosition = _colorRangeCalculator.CalculateRangePosition(majorStartComponent, 0, majorTargetComponent);
            var fromStartWithMajorComponentDesaturatedToBlack = _colorRangeCalculator.CalculateColor(startArgb, _blackArgb, colorAreaYPosition);
            // White darkened by Y has equal channels. Its minor channel is the value that X is
            // measured from.
            var fromWhiteToBlack = _colorRangeCalculator.CalculateColor(_whiteArgb, _blackArgb, colorAreaYPosition);
            var minorStartComponent = _colorPartsCalculator.GetColorPart(fromWhiteToBlack, sortedColorParts.Minor);
            var minorTargetComponent = _colorPartsCalculator.GetColorPart(argb, sortedColorParts.Minor);
            // X is how far the minor channel falls from that darkened white toward 0.
            var colorAreaXPosition = _colorRangeCalculator.CalculateRangePosition(minorStartComponent, 0, minorTargetComponent);
            // The range's start and end colors go through the same X and Y blend, giving the
            // middle-channel values at the two ends of the range.
            var fromWhiteToStartArgb = _colorRangeCalculator.CalculateColor(fromWhiteToBlack, fromStartWithMajorComponentDesaturatedToBlack, colorAreaXPosition);
            var endToBlackWithMajorComponentDesaturated = _colorRangeCalculator.CalculateColor(positionColorRange.ColorRange.EndArgb, _blackArgb, colorAreaYPosition);
            var fromWhiteToFinalArgb = _colorRangeCalculator.CalculateColor(fromWhiteToBlack, endToBlackWithMajorComponentDesaturated, colorAreaXPosition);
            var middleStartPosition = _colorPartsCalculator.GetColorPart(fromWhiteToStartArgb, sortedColorParts.Middle);
            var middlePartTargetPosition = _colorPartsCalculator.GetColorPart(fromWhiteToFinalArgb, sortedColorParts.Middle);
            var middlePartPosition = _colorPartsCalculator.GetColorPart(argb, sortedColorParts.Middle);
            // The target's place between those two middle values is the offset inside the range.
            // The scale calculator adds it to the range's position to get the absolute scale
            // position.
            var scaleRangePosition = _colorRangeCalculator.CalculateRangePosition(middleStartPosition, middlePartTargetPosition, middlePartPosition);
            var absoluteScalePosition = _colorScaleCalculator.CalculateAbsoluteScalePosition(positionColorRange.Position, scaleRangePosition);
            // The main color is recomputed from the recovered position rather than taken from the
            // input color.
            var mainArgb = _colorScaleCalculator.CalculateMainColor(absoluteScalePosition);
            return new ColorAndScalePosition(mainArgb, absoluteScalePosition, new Point(colorAreaXPosition, colorAreaYPosition));
        }
    }
}
