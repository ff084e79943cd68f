/*
 * Builds the settings rows for a vertical line: one Coordinates header and one date-time row, with
 * no price row.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings.VerticalLine;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	[Export(typeof(IVerticalLineParametersFactory))]
	public class VerticalLineParametersFactory : IVerticalLineParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public VerticalLineParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		/// <summary>
		/// Lazy iterator yielding two rows, with new view models on each enumeration.
		/// </summary>
		public IEnumerable<INamedParameterViewModel> CreateParameters(IVerticalLine drawing)
		{
			yield return _drawingParameterViewModelFactory.CreateHeader(MobileStrings.Coordinates);
			yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(
				drawing,
				() => drawing.DateTime,
				value =>
				{
					drawing.DateTime = value;
					// The event is raised after the new time is stored, so handlers read the
					// updated value.
					drawing.RaisePointsUpdatedFromMainThread();
				});
		}
	}
}
