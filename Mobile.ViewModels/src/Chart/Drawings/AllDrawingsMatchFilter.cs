/*
 * Drawing filter that accepts every drawing, shared through a single static instance.
 */
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Drawings
{
	public sealed class AllDrawingsMatchFilter : IDrawingRenderingModelFilter
	{
		private AllDrawingsMatchFilter()
		{
		}

		public bool Matches(IUIThreadDrawing uiThreadDrawing)
		{
			return true;
		}

		public static readonly AllDrawingsMatchFilter Instance = new AllDrawingsMatchFilter();
	}
}
