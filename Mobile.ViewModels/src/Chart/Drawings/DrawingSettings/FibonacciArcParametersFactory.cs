/*
 * Lists the Fibonacci arc's start point under the Coordinate_A header and its end point under
 * Coordinate_B. Each half comes from the shared PointParameters helper.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.FibonacciArc;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// Transient: every resolve yields a new factory.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IFibonacciArcParametersFactory))]
	public sealed class FibonacciArcParametersFactory : IFibonacciArcParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public FibonacciArcParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		public IEnumerable<IParameterViewModel> CreateParameters(IMainThreadFibonacciArc fibonacci)
		{
			// Concat defers both halves until enumeration, and the lambdas re-read StartPoint and
			// EndPoint each time.
			return PointParameters.Create(_drawingParameterViewModelFactory, fibonacci, MobileStrings.Coordinate_A, () => fibonacci.StartPoint)
				.Concat(PointParameters.Create(_drawingParameterViewModelFactory, fibonacci, MobileStrings.Coordinate_B, () => fibonacci.EndPoint));
		}
	}
}
