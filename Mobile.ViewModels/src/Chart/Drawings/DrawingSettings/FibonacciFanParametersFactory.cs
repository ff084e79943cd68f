/*
 * Lists the Fibonacci fan's start point under Coordinate_A and its end point under Coordinate_B.
 * Both come from PointParameters and are joined in that order.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// Transient export: a new instance is made per resolve.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IFibonacciFanParametersFactory))]
	public sealed class FibonacciFanParametersFactory : IFibonacciFanParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public FibonacciFanParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		public IEnumerable<IParameterViewModel> CreateParameters(IMainThreadFibonacciFan fibonacci)
		{
			// Both sequences are deferred, and the point lambdas read the fan's current StartPoint
			// and EndPoint.
			return PointParameters.Create(_drawingParameterViewModelFactory, fibonacci, MobileStrings.Coordinate_A, () => fibonacci.StartPoint)
				.Concat(PointParameters.Create(_drawingParameterViewModelFactory, fibonacci, MobileStrings.Coordinate_B, () => fibonacci.EndPoint));
		}
	}
}
