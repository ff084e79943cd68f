/*
 * Base contract for showing an autochartist item. It holds an image view model, non-null
 * preformatted strings and nullable numbers, and it supports async initialization and disposal.
 */
using System;
using JetBrains.Annotations;
using Mobile.Domain.Async;
using Mobile.Domain.Autochartist;
using Mobile.Domain.TrendBars;

namespace Mobile.ViewModels.Apps.TradeApp.Autochartists
{
	public interface IAutochartistViewModel : IAsyncInitialization, IDisposable
	{
		[NotNull] IImageViewModel ImageViewModel { get; }
		[NotNull] string IdentifiedTimeString { get; }
		[NotNull] string DirectionString { get; }
		/// <summary>
		/// Direction is exposed both as a nullable number here and as display text in
		/// DirectionString.
		/// </summary>
		int? Direction { get; }
		[NotNull] string LengthString { get; }
		int? Quality { get; }
		[NotNull] string PredictionPriceFromString { get; }
		[NotNull] string PatternString { get; }
	}
}
