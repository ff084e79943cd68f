/*
 * Lists the Fibonacci expansion's three points, APoint, BPoint and CPoint, under the headers
 * Coordinate_A, Coordinate_B and Coordinate_C. The chained Concat calls keep that order. Each
 * block comes from PointParameters.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.FibonacciExpansion;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// A new factory is created on every resolve.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IFibonacciExpansionParametersFactory))]
	public sealed class FibonacciExpansionParametersFactory : IFibonacciExpansionParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public FibonacciExpansionParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		public IEnumerable<IParameterViewModel> CreateParameters(IMainThreadFibonacciExpansion mainThreadFibonacciExpansion)
		{
			// The chain is lazy, so nothing is built until enumeration. Each point is read through
			// its lambda at that time, not when this method returns.
			return PointParameters.Create(_drawingParameterViewModelFactory, mainThreadFibonacciExpansion, MobileStrings.Coordinate_A, () => mainThreadFibonacciExpansion.APoint)
				.Concat(PointParameters.Create(_drawingParameterViewModelFactory, mainThreadFibonacciExpansion, MobileStrings.Coordinate_B, () => mainThreadFibonacciExpansion.BPoint))
				.Concat(PointParameters.Create(_drawingParameterViewModelFactory, mainThreadFibonacciExpansion, MobileStrings.Coordinate_C, () => mainThreadFibonacciExpansion.CPoint));
		}
	}
}
