/*
 * Builds the array of settings parameter view models for any main-thread drawing. The array and
 * each of its items are annotated as non-null.
 */
using JetBrains.Annotations;
using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	public interface IDrawingParameterCollectionFactory
	{
		[NotNull, ItemNotNull]
		IParameterViewModel[] Create([NotNull] IMainThreadDrawing drawing);
	}
}
