/*
 * Carries the drawing whose levels the levels list page shows.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings.Levels
{
	public record DrawingLevelsListParameter
	{
		public IMainThreadDrawing Drawing { get; init; } = null!;
	}
}
