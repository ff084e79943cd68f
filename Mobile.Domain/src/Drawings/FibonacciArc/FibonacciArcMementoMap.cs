/*
 * Registers the string key under which each field of a Fibonacci arc memento is read and written
 * through the Core.Mapper configuration. The constructor makes one registration per field, each
 * pairing a key with a getter lambda and a setter lambda. Plain values go through Map, while the
 * color, the level array and the magnet type each use their own registration call. The point
 * coordinates are split into separate price and date-time keys that reach into the nested points.
 */
using System;
using Core.Mapper.Configuration;
using Mobile.Domain.Persistence;

namespace Mobile.Domain.Drawings.FibonacciArc
{
	public class FibonacciArcMementoMap : ClassMap<FibonacciArcMemento>
	{
		public FibonacciArcMementoMap()
		{
			// The explicit Func and Action casts fix Map's type argument from the lambdas, here
			// string.
			Map(
				"InstanceId",
				(Func<FibonacciArcMemento, string>)(m => m.InstanceId),
				(Action<FibonacciArcMemento, string>)((m, value) => m.InstanceId = value));
			Map(
				"SymbolName",
				(Func<FibonacciArcMemento, string>)(m => m.SymbolName),
				(Action<FibonacciArcMemento, string>)((m, value) => m.SymbolName = value));
			Map(
				"LineDash",
				(Func<FibonacciArcMemento, int>)(m => m.LineDash),
				(Action<FibonacciArcMemento, int>)((m, value) => m.LineDash = value));
			Map(
				"LineWidth",
				(Func<FibonacciArcMemento, int>)(m => m.LineWidth),
				(Action<FibonacciArcMemento, int>)((m, value) => m.LineWidth = value));
			Map("OpacityPercent", (Func<FibonacciArcMemento, int>)(m => m.OpacityPercent), (Action<FibonacciArcMemento, int>)((m, value) => m.OpacityPercent = value));
			// This setter writes into the nested StartPoint, so it relies on the memento creating
			// its points up front; a null point would throw here.
			Map("PriceStart", (Func<FibonacciArcMemento, double?>)(m => m.StartPoint.Price), (Action<FibonacciArcMemento, double?>)((m, value) => m.StartPoint.Price = value));
			Map(
				"DateTimeStart",
				(Func<FibonacciArcMemento, DateTime?>)(m => m.StartPoint.DateTime),
				(Action<FibonacciArcMemento, DateTime?>)((m, value) => m.StartPoint.DateTime = value));
			Map("PriceEnd", (Func<FibonacciArcMemento, double?>)(m => m.EndPoint.Price), (Action<FibonacciArcMemento, double?>)((m, value) => m.EndPoint.Price = value));
			Map(
				"DateTimeEnd",
				(Func<FibonacciArcMemento, DateTime?>)(m => m.EndPoint.DateTime),
				(Action<FibonacciArcMemento, DateTime?>)((m, value) => m.EndPoint.DateTime = value));
			Map(
				"IsLocked",
				(Func<FibonacciArcMemento, bool>)(m => m.IsLocked),
				(Action<FibonacciArcMemento, bool>)((m, value) => m.IsLocked = value));
			// Color goes through MapAsReference rather than Map, so its ColorMemento is registered
			// differently from the plain values above.
			MapAsReference(
				"Color",
				(Func<FibonacciArcMemento, ColorMemento>)(m => m.Color),
				(Action<FibonacciArcMemento, ColorMemento>)((m, value) => m.Color = value));
			// Levels is a whole array of level mementos, registered with MapAsCollection; the
			// setter replaces the array rather than editing its entries.
			MapAsCollection(
				"Levels",
				(Func<FibonacciArcMemento, Mobile.Domain.Drawings.Levels.DrawingLevelMemento[]>)(m => m.Levels),
				(Action<FibonacciArcMemento, Mobile.Domain.Drawings.Levels.DrawingLevelMemento[]>)((m, value) => m.Levels = value));
			// The magnet type enum has its own registration call, MapIntEnum, instead of Map.
			MapIntEnum(
				"MagnetType",
				(Func<FibonacciArcMemento, Mobile.Domain.Drawings.Magnet.MagnetType>)(m => m.MagnetType),
				(Action<FibonacciArcMemento, Mobile.Domain.Drawings.Magnet.MagnetType>)((m, value) => m.MagnetType = value));
		}
	}
}
