/*
 * Holds one retracement level's line, title and fixed fraction, plus the show-price and visibility
 * flags that the levels services read. A new level always starts visible.
 */
using Mobile.ViewModels.Chart.Drawings.Shapes;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
	public sealed class LevelRenderingModel : ILevelRenderingModel
	{
		public LevelRenderingModel(ILineShape lineShape, ITextShape textShape, double percentage, bool showPrice)
		{
			LineShape = lineShape;
			TextShape = textShape;
			Percentage = percentage;
			ShowPrice = showPrice;
			IsVisible = true;
		}

		public ILineShape LineShape { get; }
		public ITextShape TextShape { get; }
		public double Percentage { get; }
		public bool ShowPrice { get; set; }
		public bool IsVisible { get; set; }
	}
}
