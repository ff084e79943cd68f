using System;

using Mobile.Domain.ChartFrames;
using Mobile.Domain.TickCharts;
using Mobile.Domain.TrendBars;

using Core.Container.Attributes;
using Core.Mapper.Configuration;
using Core.Mapper.Converters;

namespace Mobile.ViewModels.Persistence.Mementoes
{
	public class MobileChartFramePeriodMemento
	{
		/// <summary>
		/// A fresh memento describes a standard H1 period. The tick volume and the heights get
		/// usable defaults too, so whichever kind is later selected has a value to build from.
		/// </summary>
		public MobileChartFramePeriodMemento()
		{
			ChartFramePeriodType = ChartFramePeriodType.StandardTimeFramePeriod;
			TimeFrame = TimeFrame.H1;
			TickBarVolume = TickBarVolume.OneTick;
			RenkoHeight = 1;
			RangeHeight = 1;
		}
		#region Properties

		public TimeFrame TimeFrame { get; set; }

		public TickBarVolume TickBarVolume { get; set; }

		public ChartFramePeriodType ChartFramePeriodType { get; set; }

		public int RenkoHeight { get; set; }

		public int RangeHeight { get; set; }

		#endregion
	}
}

namespace Mobile.ViewModels.Persistence.Mementoes
{
	public static class MobileChartFramePeriodMementoExtensions
	{
		#region Methods

		/// <summary>
		/// Only the field that belongs to the stored kind is used. For example, with
		/// ChartFramePeriodType RenkoFramePeriod and RenkoHeight 5, this returns new
		/// RenkoFramePeriod(5), and TimeFrame, TickBarVolume and RangeHeight are ignored.
		/// </summary>
		public static ChartFramePeriod ToDomain(this MobileChartFramePeriodMemento mobileChartFramePeriodMemento)
		{
			switch (mobileChartFramePeriodMemento.ChartFramePeriodType)
			{
			case ChartFramePeriodType.StandardTimeFramePeriod:
				return new StandardTimeFramePeriod(mobileChartFramePeriodMemento.TimeFrame);

			case ChartFramePeriodType.HeikinAshiTimeFramePeriod:
				return new HeikinAshiTimeFramePeriod(mobileChartFramePeriodMemento.TimeFrame);

			case ChartFramePeriodType.TickFramePeriod:
				return new TickFramePeriod(mobileChartFramePeriodMemento.TickBarVolume);

			case ChartFramePeriodType.RenkoFramePeriod:
				return new RenkoFramePeriod(mobileChartFramePeriodMemento.RenkoHeight);

			case ChartFramePeriodType.RangeFramePeriod:
				return new RangeFramePeriod(mobileChartFramePeriodMemento.RangeHeight);

			// A ChartFramePeriodType value that is not one of the five handled kinds cannot be
			// converted and throws.
			default:
				throw new ArgumentOutOfRangeException();
			}
		}

		public static void UpdateFromDomain(this MobileChartFramePeriodMemento mobileChartFramePeriodMemento, ChartFramePeriod chartFramePeriod)
		{
			switch (chartFramePeriod)
			{
			case StandardTimeFramePeriod standardTimeFramePeriod:
				mobileChartFramePeriodMemento.TimeFrame = standardTimeFramePeriod.Value;
				mobileChartFramePeriodMemento.ChartFramePeriodType = ChartFramePeriodType.StandardTimeFramePeriod;
				break;

			case HeikinAshiTimeFramePeriod heikinAshiTimeFramePeriod:
				mobileChartFramePeriodMemento.TimeFrame = heikinAshiTimeFramePeriod.Value;
				mobileChartFramePeriodMemento.ChartFramePeriodType = ChartFramePeriodType.HeikinAshiTimeFramePeriod;
				break;

			case TickFramePeriod tickFramePeriod:
				mobileChartFramePeriodMemento.TickBarVolume = tickFramePeriod.Value;
				mobileChartFramePeriodMemento.ChartFramePeriodType = ChartFramePeriodType.TickFramePeriod;
				break;

			case RenkoFramePeriod renkoFramePeriod:
				mobileChartFramePeriodMemento.RenkoHeight = renkoFramePeriod.Value;
				mobileChartFramePeriodMemento.ChartFramePeriodType = ChartFramePeriodType.RenkoFramePeriod;
				break;

			case RangeFramePeriod rangeFramePeriod:
				mobileChartFramePeriodMemento.RangeHeight = rangeFramePeriod.Value;
				mobileChartFramePeriodMemento.ChartFramePeriodType = ChartFramePeriodType.RangeFramePeriod;
				break;
			}
		}
		#endregion
	}

	/// <summary>
	/// All five fields are stored whatever the current kind, so values of inactive kinds survive a
	/// save and reload. The three enum fields go through EnumToIntConverter, and the two heights
	/// are mapped directly.
	/// </summary>
	public class MobileChartFramePeriodMementoMap : ClassMap<MobileChartFramePeriodMemento>
	{
		public MobileChartFramePeriodMementoMap()
		{
			Map(nameof(MobileChartFramePeriodMemento.TimeFrame), x => x.TimeFrame, (x, value) => x.TimeFrame = value).UseTypeConverter<EnumToIntConverter<TimeFrame>>();
			Map(nameof(MobileChartFramePeriodMemento.TickBarVolume), x => x.TickBarVolume, (x, value) => x.TickBarVolume = value).UseTypeConverter<EnumToIntConverter<TickBarVolume>>();
			Map(nameof(MobileChartFramePeriodMemento.RenkoHeight), x => x.RenkoHeight, (x, value) => x.RenkoHeight = value);
			Map(nameof(MobileChartFramePeriodMemento.RangeHeight), x => x.RangeHeight, (x, value) => x.RangeHeight = value);
			Map(nameof(MobileChartFramePeriodMemento.ChartFramePeriodType), x => x.ChartFramePeriodType, (x, value) => x.ChartFramePeriodType = value).UseTypeConverter<EnumToIntConverter<ChartFramePeriodType>>();
		}
	}
}
