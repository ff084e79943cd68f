/*
 * Turns a protobuf Autochartist message into the domain Autochartist object. Presence of the
 * required fields is checked before anything else is read. Each optional field is then read behind
 * its own presence check, and the Type enum is mapped to the domain enum. The seven Fibonacci
 * targets are grouped into one AutochartistTargets, and everything goes to the domain constructor.
 * The class holds no fields, so calls share no state.
 */
using Core.Container.Attributes;
using Core.Protobuf.CId.Messages;
using Core.Tools.Time;
using Mobile.Domain.Autochartist;
using System;

namespace Mobile.Infrastructure.Translators
{
	/// <summary>
	/// Because the translator keeps no state, one registered instance can serve every caller.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IAutochartistTranslator))]
	public class AutochartistTranslator : IAutochartistTranslator
	{
		/// <summary>
		/// Interval, Type and Symbol are required and throw ArgumentException when absent. Every
		/// other field becomes null when not present, so an absent field stays distinct from a
		/// zero.
		/// </summary>
		public IAutochartist ToDomain(ProtoCIDAutochartist proto)
		{
			// The checks run in the order Interval, Type, Symbol, so when several are missing the
			// first one decides the exception message. No optional field is read before these
			// pass.
			if (!proto.ShouldSerializeInterval())
				throw new ArgumentException("Interval is not specified");
			if (!proto.ShouldSerializeType())
				throw new ArgumentException("Type is not specified");
			if (!proto.ShouldSerializeSymbol())
				throw new ArgumentException("Symbol is not specified");

			// The cast to int? is needed so the conditional has a nullable type that the null
			// branch can take. The numeric fields below use the same pattern.
			var direction = proto.ShouldSerializeDirection()
				? (int?)proto.Direction
				: null;

			// Url is already a reference type, so unlike the numeric fields it needs no cast.
			var url = proto.ShouldSerializeUrl()
				? proto.Url
				: null;

			// PatternEndTime is read as a count of seconds and converted by the helper. A present
			// zero still produces a DateTime rather than null.
			var patternEndTime = proto.ShouldSerializePatternEndTime()
				? (DateTime?)UnixTimeFormatHelper.GetDateTimeFromSeconds(proto.PatternEndTime)
				: null;

			var length = proto.ShouldSerializeLength()
				? (int?)proto.Length
				: null;

			var volumeIncrease = proto.ShouldSerializeVolumeIncrease()
				? (double?)proto.VolumeIncrease
				: null;

			var predictionpricefrom = proto.ShouldSerializePredictionpricefrom()
				? (double?)proto.Predictionpricefrom
				: null;

			var pattern = proto.ShouldSerializePattern()
				? proto.Pattern
				: null;

			var trend = proto.ShouldSerializeTrend()
				? proto.Trend
				: null;

			var initialtrend = proto.ShouldSerializeInitialtrend()
				? (int?)proto.Initialtrend
				: null;

			var uniformity = proto.ShouldSerializeUniformity()
				? (int?)proto.Uniformity
				: null;

			var breakout = proto.ShouldSerializeBreakout()
				? (int?)proto.Breakout
				: null;

			var quality = proto.ShouldSerializeQuality()
				? (int?)proto.Quality
				: null;

			var clarity = proto.ShouldSerializeClarity()
				? (int?)proto.Clarity
				: null;

			AutochartistType type;
			// Only these three types map. Any other enum value throws ArgumentException.
			switch (proto.Type)
			{
				case ProtoCIDAutochartistType.AC_FORECAST:
					type = AutochartistType.Forecast;
					break;
				case ProtoCIDAutochartistType.AC_BREAKOUT:
					type = AutochartistType.Breakout;
					break;
				case ProtoCIDAutochartistType.AC_FIBONACCI:
					type = AutochartistType.Fibonacci;
					break;
				default:
					// Type presence was already checked above, so this branch is reached only by a
					// present value that is not one of the three mapped cases.
					throw new ArgumentException("type");
			}

			var price = proto.ShouldSerializePrice()
				? (double?)proto.Price
				: null;

			var timesymmetry = proto.ShouldSerializeTimesymmetry()
				? (double?)proto.Timesymmetry
				: null;

			var pricesymmetry = proto.ShouldSerializePricesymmetry()
				? (double?)proto.Pricesymmetry
				: null;

			var target3 = proto.ShouldSerializeTarget3()
				? (double?)proto.Target3
				: null;

			var target5 = proto.ShouldSerializeTarget5()
				? (double?)proto.Target5
				: null;

			var target6 = proto.ShouldSerializeTarget6()
				? (double?)proto.Target6
				: null;

			var target7 = proto.ShouldSerializeTarget7()
				? (double?)proto.Target7
				: null;

			var target10 = proto.ShouldSerializeTarget10()
				? (double?)proto.Target10
				: null;

			var target12 = proto.ShouldSerializeTarget12()
				? (double?)proto.Target12
				: null;

			var target16 = proto.ShouldSerializeTarget16()
				? (double?)proto.Target16
				: null;

			// Each Fibonacci target is null on its own when absent. The container is built even
			// when all seven are null.
			var fibonacciChartTargetPrice = new AutochartistTargets
			{
				Target3 = target3,
				Target5 = target5,
				Target6 = target6,
				Target7 = target7,
				Target10 = target10,
				Target12 = target12,
				Target16 = target16
			};

			// Arguments are positional, and many neighbouring parameters share int? or double?.
			// Swapping two of them would still compile, so the order must follow the constructor
			// exactly.
			return new Mobile.Domain.Autochartist.Autochartist(
				type,
				proto.Interval,
				proto.Symbol,
				url,
				patternEndTime,
				direction,
				length,
				volumeIncrease,
				predictionpricefrom,
				pattern,
				trend,
				initialtrend,
				uniformity,
				breakout,
				quality,
				clarity,
				price,
				timesymmetry,
				pricesymmetry,
				fibonacciChartTargetPrice);
		}
	}
}
