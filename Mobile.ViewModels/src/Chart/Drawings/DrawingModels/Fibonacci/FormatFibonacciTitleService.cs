using System.Globalization;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Symbol;

namespace Mobile.ViewModels.Chart.Drawings.DrawingModels.Fibonacci
{
	/// <summary>
	/// A level is titled by its ratio (0.382, 0.5, 1); with showPrice the level's price follows in
	/// brackets, in the symbol's digits.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IFormatFibonacciTitleService))]
	public sealed class FormatFibonacciTitleService : IFormatFibonacciTitleService
	{
		public string Format(double percentage)
		{
			return percentage.ToString("0.###", CultureInfo.InvariantCulture);
		}

		public string Format(double percentage, double price, IThreadSafeChartSymbol symbol, bool showPrice)
		{
			if (!showPrice || symbol?.DigitsInfo == null)
			{
				return Format(percentage);
			}
			return Format(percentage) + " (" + symbol.DigitsInfo.FormatPrice((decimal)price) + ")";
		}
	}
}
