/*
 * Snaps a point given in pixels to a nearby chart point according to the magnet mode. The pixel
 * point is converted to a chart point through the panel context. A strategy chosen by the chart's
 * plot type and frame period finds the closest snap point, which is converted back to pixels.
 * Weak-style modes accept that point only within a radius; Strong accepts any snap point; None
 * skips the lookup.
 */
using System;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Drawings.Magnet;
using Mobile.Domain.Geometry;
using Mobile.Domain.TrendBars.ExtrapolationBars;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Magnetic;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Extensions;

using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Drawings.Magnet
{
	[Export(InstanceKind.Transient, typeof(IMagneticPixelCoordinatesCalculator))]
	public class MagneticPixelCoordinatesCalculator : IMagneticPixelCoordinatesCalculator
	{
		/// <summary>
		/// The weak snap radius, converted with ToPixels before it is compared with pixel
		/// distances.
		/// </summary>
		public const double WeakMagnetDistanceInDiu = 20.0;

		private readonly IMagneticPriceStrategyProvider _magneticPriceStrategyProvider;

		private readonly IPanelContext _panelContext;

		public MagneticPixelCoordinatesCalculator(IPanelContext panelContext, Core.Container.IFactory<IUIThreadReadOnlyDataManager, IDateTimeCalculationService, IMagneticPriceStrategyProvider> magneticPriceStrategyProviderFactory)
		{
			_panelContext = panelContext;
			// The strategy provider is created once per calculator from the chart's UI-thread data
			// manager and date-time service.
			_magneticPriceStrategyProvider = magneticPriceStrategyProviderFactory.Create(panelContext.ChartContext.UIThreadDataManager, panelContext.ChartContext.DateTimeCalculationService);
		}

		/// <summary>
		/// None returns the input unchanged, Weak and the chart's modes snap only within the radius, and Strong snaps
		/// whenever a snap point exists.
		/// </summary>
		public PixelCoordinates Calculate(PixelCoordinates pixelCoordinates, MagnetType magnetType)
		{
			switch (magnetType)
			{
				case MagnetType.None:
					return pixelCoordinates;
				case MagnetType.Weak:
				// A drawing starts with the chart's magnet mode (IChartDefaultMagnetTypeProvider), whose modes pick the
				// prices by the plot type as the strategy does; they snap within the weak radius.
				case MagnetType.Auto:
				case MagnetType.OpenClose:
				case MagnetType.Close:
					return CalculateForWeakMagnet(pixelCoordinates);
				case MagnetType.Strong:
					return CalculateForStrongMagnet(pixelCoordinates);
				default:
					// Any magnet type not listed above throws.
					throw new ArgumentOutOfRangeException("magnetType", magnetType, null);
			}
		}

		private PixelCoordinates CalculateForWeakMagnet(PixelCoordinates pixelCoordinates)
		{
			double maxMagnetDistanceInPixels = WeakMagnetDistanceInDiu.ToPixels();
			PixelCoordinates? closestSnapPointPixelCoordinates = CalculateClosestSnapPointPixelCoordinates(pixelCoordinates);
			if (!closestSnapPointPixelCoordinates.HasValue)
			{
				return pixelCoordinates;
			}
			// The test is <=, so a snap point exactly at the radius still snaps. Farther points
			// leave the input unchanged.
			if ((closestSnapPointPixelCoordinates.Value - pixelCoordinates).Magnitude <= maxMagnetDistanceInPixels)
			{
				return closestSnapPointPixelCoordinates.Value;
			}
			return pixelCoordinates;
		}

		private PixelCoordinates CalculateForStrongMagnet(PixelCoordinates pixelCoordinates)
		{
			PixelCoordinates? closestSnapPointPixelCoordinates = CalculateClosestSnapPointPixelCoordinates(pixelCoordinates);
			if (!closestSnapPointPixelCoordinates.HasValue)
			{
				return pixelCoordinates;
			}
			// The value is known to be present here, so GetValueOrDefault returns the snap point.
			return closestSnapPointPixelCoordinates.GetValueOrDefault();
		}

		private PixelCoordinates? CalculateClosestSnapPointPixelCoordinates(PixelCoordinates pixelCoordinates)
		{
			// The strategy is looked up on every call, so a change of plot type or frame period
			// affects the next calculation.
			IMagneticPriceStrategy strategy = _magneticPriceStrategyProvider.GetStrategy(_panelContext.ChartContext.ThreadSafeChartContext.ChartPlotTypeContext.UiThreadValue, _panelContext.ChartContext.UIThreadDataManager.ChartFramePeriod);

			ChartPoint? closestSnapPoint = strategy.GetClosestSnapPoint(_panelContext.GetChartPoint(pixelCoordinates));
			PixelCoordinates? result;
			// When the strategy finds no snap point, null is returned and both magnet paths keep
			// the input unchanged.
			if (!closestSnapPoint.HasValue)
			{
				result = null;
			}
			else
			{
				result = _panelContext.GetPixelCoordinates(closestSnapPoint.Value);
			}
			return result;
		}
}
}
