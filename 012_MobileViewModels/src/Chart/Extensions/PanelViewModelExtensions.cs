using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Extensions
{
	public static class PanelViewModelExtensions
	{
		/// <summary>
		/// The result is whatever ChangePosition reports after the new x coordinate is coerced.
		/// </summary>
		public static bool MoveByXPixels(
			this IPanelViewModel panelViewModel,
			double deltaPixels,
			CoercionMode coercionMode)
		{
			var zoomParameters = panelViewModel.ChartContext.ZoomParameters;
			var xCoordinate = panelViewModel.ChartContext.ViewPort.XCoordinate;
			
			var newXCoordinate = xCoordinate.MoveByPixels(
				deltaPixels,
				zoomParameters);

			return panelViewModel.ChangePosition(newXCoordinate, coercionMode);
		}
	}
}
