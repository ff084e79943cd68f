/*
 * Registers the string keys under which a Fibonacci expansion memento's fields are read and
 * written through Core.Mapper. The constructor makes one registration per field, each with a
 * getter and a setter lambda, and names the type argument explicitly on every call. The three
 * anchor points A, B and C are each split into a price key and a date-time key that reach into the
 * nested point objects. Color, the level array and the magnet type use dedicated registration
 * calls, and unlike the arc map this one also registers a ShowPrices flag.
 */
using System;
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Drawings.FibonacciExpansion
{
	public class FibonacciExpansionMementoMap : ClassMap<FibonacciExpansionMemento>
	{
		public FibonacciExpansionMementoMap()
		{
			// The explicit type argument and the Func and Action casts both name string, so the
			// key's value type is stated twice and must stay in step.
			this.Map<string>("InstanceId",
				(Func<FibonacciExpansionMemento, string>)(m => m.InstanceId), (Action<FibonacciExpansionMemento, string>)((m, value) => m.InstanceId = value));
			this.Map<string>("SymbolName",
				(Func<FibonacciExpansionMemento, string>)(m => m.SymbolName), (Action<FibonacciExpansionMemento, string>)((m, value) => m.SymbolName = value));
			this.Map<int>("LineDash",
				(Func<FibonacciExpansionMemento, int>)(m => m.LineDash), (Action<FibonacciExpansionMemento, int>)((m, value) => m.LineDash = value));
			this.Map<int>("LineWidth",
				(Func<FibonacciExpansionMemento, int>)(m => m.LineWidth), (Action<FibonacciExpansionMemento, int>)((m, value) => m.LineWidth = value));
			// ShowPrices is a plain bool registered the same way as IsLocked.
			this.Map<bool>("ShowPrices",
				(Func<FibonacciExpansionMemento, bool>)(m => m.ShowPrices), (Action<FibonacciExpansionMemento, bool>)((m, value) => m.ShowPrices = value));
			// One anchor's price and date-time are separate keys, so a point is rebuilt from two
			// entries, and both setters write into the same APoint object.
			this.Map<double?>("PriceA", (Func<FibonacciExpansionMemento, double?>)(m => m.APoint.Price), (Action<FibonacciExpansionMemento, double?>)((m, value) => m.APoint.Price = value));
			this.Map<DateTime?>("DateTimeA",
				(Func<FibonacciExpansionMemento, DateTime?>)(m => m.APoint.DateTime), (Action<FibonacciExpansionMemento, DateTime?>)((m, value) => m.APoint.DateTime = value));
			this.Map<double?>("PriceB", (Func<FibonacciExpansionMemento, double?>)(m => m.BPoint.Price), (Action<FibonacciExpansionMemento, double?>)((m, value) => m.BPoint.Price = value));
			this.Map<DateTime?>("DateTimeB",
				(Func<FibonacciExpansionMemento, DateTime?>)(m => m.BPoint.DateTime), (Action<FibonacciExpansionMemento, DateTime?>)((m, value) => m.BPoint.DateTime = value));
			this.Map<double?>("PriceC", (Func<FibonacciExpansionMemento, double?>)(m => m.CPoint.Price), (Action<FibonacciExpansionMemento, double?>)((m, value) => m.CPoint.Price = value));
			this.Map<DateTime?>("DateTimeC",
				(Func<FibonacciExpansionMemento, DateTime?>)(m => m.CPoint.DateTime), (Action<FibonacciExpansionMemento, DateTime?>)((m, value) => m.CPoint.DateTime = value));
			this.Map<bool>("IsLocked",
				(Func<FibonacciExpansionMemento, bool>)(m => m.IsLocked), (Action<FibonacciExpansionMemento, bool>)((m, value) => m.IsLocked = value));
			// Color uses MapAsReference instead of Map, the same call the arc map uses for its
			// ColorMemento.
			this.MapAsReference<ColorMemento>("Color",
				(Func<FibonacciExpansionMemento, ColorMemento>)(m => m.Color), (Action<FibonacciExpansionMemento, ColorMemento>)((m, value) => m.Color = value));
			// Levels is an array of level mementos registered with MapAsCollection; the setter
			// replaces the whole array.
			this.MapAsCollection<Mobile.Domain.Drawings.Levels.DrawingLevelMemento[]>("Levels",
				(Func<FibonacciExpansionMemento, Mobile.Domain.Drawings.Levels.DrawingLevelMemento[]>)(m => m.Levels), (Action<FibonacciExpansionMemento, Mobile.Domain.Drawings.Levels.DrawingLevelMemento[]>)((m, value) => m.Levels = value));
			// MagnetType goes through MapIntEnum with the enum as its type argument, not through
			// Map.
			this.MapIntEnum<Mobile.Domain.Drawings.Magnet.MagnetType>("MagnetType",
				(Func<FibonacciExpansionMemento, Mobile.Domain.Drawings.Magnet.MagnetType>)(m => m.MagnetType), (Action<FibonacciExpansionMemento, Mobile.Domain.Drawings.Magnet.MagnetType>)((m, value) => m.MagnetType = value));
			// OpacityPercent is a plain int, read and written the same way as LineWidth.
			this.Map<int>("OpacityPercent",
				(Func<FibonacciExpansionMemento, int>)(m => m.OpacityPercent), (Action<FibonacciExpansionMemento, int>)((m, value) => m.OpacityPercent = value));
		}
	}
}
