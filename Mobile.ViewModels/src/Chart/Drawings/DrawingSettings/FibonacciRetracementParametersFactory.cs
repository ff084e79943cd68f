/*
 * Lists the retracement's start point under Coordinate_A and its end point under Coordinate_B. It
 * joins two PointParameters sequences in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// Transient: each resolve builds its own factory.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IFibonacciRetracementParametersFactory))]
	public sealed class FibonacciRetracementParametersFactory : IFibonacciRetracementParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public FibonacciRetracementParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		public IEnumerable<IParameterViewModel> CreateParameters(IMainThreadFibonacciRetracement fibonacci)
		{
			// Concat is lazy. Start and end are read through lambdas whenever the parameters ask
			// for them.
			return PointParameters.Create(_drawingParameterViewModelFactory, fibonacci, MobileStrings.Coordinate_A, () => fibonacci.StartPoint)
				.Concat(PointParameters.Create(_drawingParameterViewModelFactory, fibonacci, MobileStrings.Coordinate_B, () => fibonacci.EndPoint));
		}
	}
}
