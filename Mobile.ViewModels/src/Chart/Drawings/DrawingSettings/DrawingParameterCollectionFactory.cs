/*
 * Builds the ordered list of settings view models shown for one chart drawing. Create materializes
 * the lazy sequence from CreateEnumerable, which tests the drawing against a series of interfaces.
 * For each match it appends parameters from the matching per-shape factory or from the shared
 * parameter view model factory. A text drawing takes its list from the text factory instead of the
 * style block. Other drawings with lines get a style header, dash, width, color, magnet and
 * optional opacity. The checks after the style block are not exclusive, so a drawing implementing
 * several interfaces collects entries from each, in the fixed order of the checks, with the levels
 * editor last.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.Ellipse;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.Domain.Drawings.HorizontalLine;
using Mobile.Domain.Drawings.Levels;
using Mobile.Domain.Drawings.Pitchfork;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.Domain.Drawings.Text;
using Mobile.Domain.Drawings.Triangle;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	[Export("Chart", typeof (IDrawingParameterCollectionFactory))]
	public class DrawingParameterCollectionFactory : IDrawingParameterCollectionFactory
	{
		/// <summary>
		/// One factory per drawing kind; each is called only when the drawing implements the
		/// matching interface in CreateEnumerable.
		/// </summary>
		private readonly IBeamParametersFactory _beamParametersFactory;
		private readonly IEllipseParametersFactory _ellipseParametersFactory;
		private readonly IEquidistantPriceChannelParametersFactory _equidistantPriceChannelParametersFactory;
		private readonly IFibonacciArcParametersFactory _fibonacciArcParametersFactory;
		private readonly IFibonacciExpansionParametersFactory _fibonacciExpansionParametersFactory;
		private readonly IFibonacciFanParametersFactory _fibonacciFanParametersFactory;
		private readonly IFibonacciRetracementParametersFactory _fibonacciRetracementParametersFactory;
		private readonly IFibonacciTimezonesParametersFactory _fibonacciTimezonesParametersFactory;
		private readonly IHorizontalLineParametersFactory _horizontalLineParametersFactory;
		/// <summary>
		/// Builds the shared entries: style header, dash, width, color, magnet, opacity,
		/// extend-to-infinity, show-angle, show-prices and the levels editor.
		/// </summary>
		private readonly IDrawingParameterViewModelFactory _parameterFactory;
		private readonly IPitchforkParametersFactory _pitchforkParametersFactory;
		private readonly IRectangleParametersFactory _rectangleParametersFactory;
		private readonly ITextDrawingFullParametersListFactory _textDrawingFullParametersListFactory;
		private readonly ITriangleParametersFactory _triangleParametersFactory;
		private readonly IVerticalLineParametersFactory _verticalLineParametersFactory;

		/// <summary>
		/// Parameters are assigned by name, so their order differing from the field order has no
		/// effect. There are no null checks, so a missing factory only fails once a drawing of that
		/// kind is processed.
		/// </summary>
		public DrawingParameterCollectionFactory(IDrawingParameterViewModelFactory parameterFactory,
			IFibonacciRetracementParametersFactory fibonacciRetracementParametersFactory,
			IFibonacciExpansionParametersFactory fibonacciExpansionParametersFactory,
			IEquidistantPriceChannelParametersFactory equidistantPriceChannelParametersFactory,
			IHorizontalLineParametersFactory horizontalLineParametersFactory,
			IVerticalLineParametersFactory verticalLineParametersFactory,
			IRectangleParametersFactory rectangleParametersFactory,
			ITextDrawingFullParametersListFactory textDrawingFullParametersListFactory,
			IEllipseParametersFactory ellipseParametersFactory,
			IBeamParametersFactory beamParametersFactory,
			ITriangleParametersFactory triangleParametersFactory,
			IPitchforkParametersFactory pitchforkParametersFactory,
			IFibonacciArcParametersFactory fibonacciArcParametersFactory,
			IFibonacciTimezonesParametersFactory fibonacciTimezonesParametersFactory,
			IFibonacciFanParametersFactory fibonacciFanParametersFactory)
		{
			_parameterFactory = parameterFactory;
			_fibonacciRetracementParametersFactory = fibonacciRetracementParametersFactory;
			_equidistantPriceChannelParametersFactory = equidistantPriceChannelParametersFactory;
			_horizontalLineParametersFactory = horizontalLineParametersFactory;
			_verticalLineParametersFactory = verticalLineParametersFactory;
			_rectangleParametersFactory = rectangleParametersFactory;
			_textDrawingFullParametersListFactory = textDrawingFullParametersListFactory;
			_ellipseParametersFactory = ellipseParametersFactory;
			_beamParametersFactory = beamParametersFactory;
			_triangleParametersFactory = triangleParametersFactory;
			_pitchforkParametersFactory = pitchforkParametersFactory;
			_fibonacciArcParametersFactory = fibonacciArcParametersFactory;
			_fibonacciFanParametersFactory = fibonacciFanParametersFactory;
			_fibonacciExpansionParametersFactory = fibonacciExpansionParametersFactory;
			_fibonacciTimezonesParametersFactory = fibonacciTimezonesParametersFactory;
		}

		/// <summary>
		/// ToArray runs the iterator at once, so every factory call happens here rather than when
		/// the caller enumerates. A drawing matching none of the interfaces, or a null drawing
		/// (every as-cast yields null and every is-test is false), gives an empty array.
		/// </summary>
		public IParameterViewModel[] Create(IMainThreadDrawing drawing)
		{
			return CreateEnumerable(drawing).ToArray();
		}

		private IEnumerable<IParameterViewModel> CreateEnumerable(IMainThreadDrawing drawing)
		{
			// Text drawings skip the line-style block, but unlike that block the text branch does
			// not end the method: the checks below still run for them.
			var text = drawing as IMainThreadText;
			if (text != null)
				foreach (var parameter in _textDrawingFullParametersListFactory.CreateParameters(text))
					yield return parameter;
			else
			{
				// A drawing that is neither text nor has lines gets no style section at all, only
				// whatever the later checks add.
				var drawingWithLines = drawing as IMainThreadDrawingWithLines;
				if (drawingWithLines != null)
				{
					// The header is yielded first so the dash, width, color and magnet entries
					// appear under the Style heading.
					yield return _parameterFactory.CreateHeader(MobileStrings.Style);
					yield return _parameterFactory.CreateLineDashParameter(drawingWithLines);
					yield return _parameterFactory.CreateLineWidthParameter(drawingWithLines);
					yield return _parameterFactory.CreateColorParameter(drawingWithLines);
					yield return _parameterFactory.CreateMagnetTypeSelector(drawingWithLines);

					// Opacity is tested only inside the lines branch, so a drawing with opacity
					// but without lines gets no slider.
					var drawingWithOpacity = drawing as IDrawingWithOpacity;
					if (drawingWithOpacity != null)
						yield return _parameterFactory.CreateOpacitySlider(drawingWithOpacity);
				}
			}

			// Extend-to-infinity, show-angle and show-prices follow the style block in this order
			// for any drawing kind, text included.
			var drawingWithExtendToInfinityOption = drawing as IDrawingWithExtendToInfinityOption;
			if (drawingWithExtendToInfinityOption != null)
				yield return _parameterFactory.CreateExtendToInfinity(drawingWithExtendToInfinityOption);

			var drawingWithShowAngleOption = drawing as IDrawingWithShowAngleOption;
			if (drawingWithShowAngleOption != null)
				yield return _parameterFactory.CreateShowAngle(drawingWithShowAngleOption);

			var drawingWithPricesAndLabels = drawing as IShowPrices;
			if (drawingWithPricesAndLabels != null)
				yield return _parameterFactory.CreateShowPricesParameter(drawingWithPricesAndLabels);

			// Each shape check is a separate if rather than else-if; a drawing implementing, for
			// example, both the retracement and the expansion interface gets both sets,
			// retracement first.
			var fibonacciRetracement = drawing as IMainThreadFibonacciRetracement;
			if (fibonacciRetracement != null)
			{
				// The nested factory's sequence is passed through item by item, keeping its own
				// order inside the overall list.
				foreach (var parameter in _fibonacciRetracementParametersFactory.CreateParameters(fibonacciRetracement))
					yield return parameter;
			}

			var fibonacciExpansion = drawing as IMainThreadFibonacciExpansion;
			if (fibonacciExpansion != null)
			{
				foreach (var parameter in _fibonacciExpansionParametersFactory.CreateParameters(fibonacciExpansion))
					yield return parameter;
			}

			// From here on every shape check has the same shape: cast, then forward every
			// parameter its factory yields.
			var beam = drawing as IMainThreadBeam;
			if (beam != null)
				foreach (var parameter in _beamParametersFactory.CreateParameters(beam))
					yield return parameter;

			var equidistantPriceChannel = drawing as IMainThreadEquidistantPriceChannel;
			if (equidistantPriceChannel != null)
				foreach (var parameter in _equidistantPriceChannelParametersFactory.CreateParameters(equidistantPriceChannel))
					yield return parameter;

			// Horizontal and vertical lines are matched through IHorizontalLine and IVerticalLine,
			// the two checks in this list without the main-thread prefix.
			var horizontalLine = drawing as IHorizontalLine;
			if (horizontalLine != null)
				foreach (var parameter in _horizontalLineParametersFactory.CreateParameters(horizontalLine))
					yield return parameter;

			var verticalLine = drawing as IVerticalLine;
			if (verticalLine != null)
				foreach (var parameter in _verticalLineParametersFactory.CreateParameters(verticalLine))
					yield return parameter;

			var rectangle = drawing as IMainThreadRectangle;
			if (rectangle != null)
				foreach (var parameter in _rectangleParametersFactory.CreateParameters(rectangle))
					yield return parameter;

			var ellipse = drawing as IMainThreadEllipse;
			if (ellipse != null)
				foreach (var parameter in _ellipseParametersFactory.CreateParameters(ellipse))
					yield return parameter;

			var triangle = drawing as IMainThreadTriangle;
			if (triangle != null)
				foreach (var parameter in _triangleParametersFactory.CreateParameters(triangle))
					yield return parameter;

			var pitchfork = drawing as IMainThreadPitchfork;
			if (pitchfork != null)
				foreach (var parameter in _pitchforkParametersFactory.CreateParameters(pitchfork))
					yield return parameter;

			var fibonacciArc = drawing as IMainThreadFibonacciArc;
			if (fibonacciArc != null)
				foreach (var parameter in _fibonacciArcParametersFactory.CreateParameters(fibonacciArc))
					yield return parameter;

			var fibonacciFan = drawing as IMainThreadFibonacciFan;
			if (fibonacciFan != null)
				foreach (var parameter in _fibonacciFanParametersFactory.CreateParameters(fibonacciFan))
					yield return parameter;

			var fibonacciTimezones = drawing as IMainThreadFibonacciTimezones;
			if (fibonacciTimezones != null)
				foreach (var parameter in _fibonacciTimezonesParametersFactory.CreateParameters(fibonacciTimezones))
					yield return parameter;

			// The fan gets the levels editor even if it does not implement IDrawingWithLevels;
			// because of the || a drawing implementing both still gets only one levels entry. It
			// is yielded last so the levels editor ends the list after all shape-specific entries,
			// and it receives the drawing untyped rather than cast.
			if (drawing is IDrawingWithLevels ||
				drawing is IMainThreadFibonacciFan)
				yield return _parameterFactory.CreateDrawingLevels(drawing);
		}
	}
}
