/*
 * Lists the Fibonacci timezones' start point under Coordinate_A and its end point under
 * Coordinate_B. It concatenates two PointParameters sequences.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.FibonacciTimezones;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// A fresh factory comes with each resolve.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IFibonacciTimezonesParametersFactory))]
	public sealed class FibonacciTimezonesParametersFactory : IFibonacciTimezonesParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public FibonacciTimezonesParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		public IEnumerable<IParameterViewModel> CreateParameters(IMainThreadFibonacciTimezones fibonacci)
		{
			// Nothing is built until enumeration, and the lambdas keep re-reading StartPoint and
			// EndPoint.
			return PointParameters.Create(_drawingParameterViewModelFactory, fibonacci, MobileStrings.Coordinate_A, () => fibonacci.StartPoint)
				.Concat(PointParameters.Create(_drawingParameterViewModelFactory, fibonacci, MobileStrings.Coordinate_B, () => fibonacci.EndPoint));
		}
	}
}
