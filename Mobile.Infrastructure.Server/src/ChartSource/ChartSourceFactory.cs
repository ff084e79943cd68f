/*
 * Chooses and builds the chart source for a symbol from the runtime type of its frame period,
 * handing the symbol name and period to one of six injected factories. Each period kind has its
 * own factory, and one-tick tick periods go to a factory that takes the symbol name alone. The
 * switch is the only routing step. Callers get the created source back as IChartSource and never
 * see which concrete type they got. An unmatched period throws rather than returning null.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.ChartFrames;
using Mobile.Infrastructure.Server.ChartSource.RangeBars;
using Mobile.Infrastructure.Server.ChartSource.RenkoBars;
using Mobile.Infrastructure.Server.ChartSource.ServerTimeBars;
using Mobile.Infrastructure.Server.ChartSource.TickBars;
using Mobile.Infrastructure.Server.ChartSource.Ticks;

namespace Mobile.Infrastructure.Server.ChartSource
{
	/// <summary>
	/// Picks the chart source by the kind of period: time candles, Heikin-Ashi candles, tick bars
	/// (single ticks for one tick per bar), renko boxes or range bars.
	/// </summary>
	[Export(typeof(IChartSourceFactory))]
	public sealed class ChartSourceFactory : IChartSourceFactory
	{
		private readonly IFactory<string, HeikinAshiTimeFramePeriod, HeikinAshiChartSource> _heikinAshiChartSourceFactory;
		private readonly IFactory<string, ChartFramePeriod, RangeChartSource> _rangeChartSourceFactory;
		private readonly IFactory<string, ChartFramePeriod, RenkoChartSource> _renkoChartSourceFactory;
		private readonly IFactory<string, ChartFramePeriod, StandardChartSource> _standardChartSourceFactory;
		private readonly IFactory<string, ChartFramePeriod, TickChartSource> _tickChartSourceFactory;
		private readonly IFactory<string, TickT1ChartSource> _tickT1ChartSourceFactory;

		public ChartSourceFactory(IFactory<string, ChartFramePeriod, StandardChartSource> standardChartSourceFactory,
			IFactory<string, HeikinAshiTimeFramePeriod, HeikinAshiChartSource> heikinAshiChartSourceFactory,
			IFactory<string, ChartFramePeriod, TickChartSource> tickChartSourceFactory,
			IFactory<string, TickT1ChartSource> tickT1ChartSourceFactory,
			IFactory<string, ChartFramePeriod, RenkoChartSource> renkoChartSourceFactory,
			IFactory<string, ChartFramePeriod, RangeChartSource> rangeChartSourceFactory)
		{
			_standardChartSourceFactory = standardChartSourceFactory;
			_heikinAshiChartSourceFactory = heikinAshiChartSourceFactory;
			_tickChartSourceFactory = tickChartSourceFactory;
			_tickT1ChartSourceFactory = tickT1ChartSourceFactory;
			_renkoChartSourceFactory = renkoChartSourceFactory;
			_rangeChartSourceFactory = rangeChartSourceFactory;
		}

		public IChartSource Create(string symbolName, ChartFramePeriod framePeriod)
		{
			switch (framePeriod)
			{
				case StandardTimeFramePeriod _:
					return _standardChartSourceFactory.Create(symbolName, framePeriod);
				case HeikinAshiTimeFramePeriod heikinAshiTimeFramePeriod:
					return _heikinAshiChartSourceFactory.Create(symbolName, heikinAshiTimeFramePeriod);
				// Cases are tested top to bottom, so this guarded Ticks1 case has to stay above
				// the plain TickFramePeriod case, which would otherwise take every tick period.
				case TickFramePeriod tickFramePeriod when tickFramePeriod.Value == TickBarVolume.Ticks1:
					// The one-tick source gets no period at all, only the symbol name.
					return _tickT1ChartSourceFactory.Create(symbolName);
				case TickFramePeriod _:
					return _tickChartSourceFactory.Create(symbolName, framePeriod);
				case RenkoFramePeriod _:
					return _renkoChartSourceFactory.Create(symbolName, framePeriod);
				case RangeFramePeriod _:
					return _rangeChartSourceFactory.Create(symbolName, framePeriod);
				default:
					// A null period matches none of the type patterns and lands here too, so both
					// null and unknown period kinds throw.
					throw new ArgumentOutOfRangeException(nameof(framePeriod), framePeriod, "Unknown chart frame period");
			}
		}
	}
}
