using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Services
{
	/// <summary>
	/// Keeps the first visible bar inside the data: never before bar 0, and in the default mode
	/// never past the furthest start the view port allows (MaxEndXIndexToScrollTo). Endless
	/// scrolling to the future lifts only the right-hand limit.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IStartCoordinateCoerceService))]
	public sealed class StartCoordinateCoerceService : IStartCoordinateCoerceService
	{
		public ChartXCoordinate Coerce(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode, IChartContext chartContext)
		{
			if (coercionMode == CoercionMode.Default)
			{
				var maxStartIndex = chartContext.ViewPort.MaxEndXIndexToScrollTo;
				if (desiredXCoordinate.Index >= maxStartIndex)
				{
					desiredXCoordinate = new ChartXCoordinate(maxStartIndex, 0d);
				}
			}
			if (desiredXCoordinate.Index < 0)
			{
				return new ChartXCoordinate(0, 0d);
			}
			return desiredXCoordinate;
		}
	}
}
