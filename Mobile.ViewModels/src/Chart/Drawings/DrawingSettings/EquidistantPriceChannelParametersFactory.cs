/*
 * Produces the channel's parameter list lazily. Header, time and price for the start point come
 * first, then the same for the end point, then the pip distance. CreatePoint takes a function that
 * returns the point rather than the point itself, so every read and write goes to the property as
 * it is at that moment. Every setter writes first and then raises
 * RaisePointsUpdatedFromMainThread.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.EquidistantChannel;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
	/// <summary>
	/// The start and end points of the base line, each as a header with its time and price, then the
	/// channel's distance in pips.
	/// </summary>
	[Export(InstanceKind.Transient, typeof(IEquidistantPriceChannelParametersFactory))]
	public sealed class EquidistantPriceChannelParametersFactory : IEquidistantPriceChannelParametersFactory
	{
		private readonly IDrawingParameterViewModelFactory _drawingParameterViewModelFactory;

		public EquidistantPriceChannelParametersFactory(IDrawingParameterViewModelFactory drawingParameterViewModelFactory)
		{
			_drawingParameterViewModelFactory = drawingParameterViewModelFactory;
		}

		/// <summary>
		/// Iterator: each enumeration creates new parameter view models, and nothing is built
		/// before enumeration.
		/// </summary>
		public IEnumerable<INamedParameterViewModel> CreateParameters(IMainThreadEquidistantPriceChannel equidistantPriceChannel)
		{
			foreach (var parameter in CreatePoint(equidistantPriceChannel, MobileStrings.Coordinate_A, () => equidistantPriceChannel.StartPoint))
				yield return parameter;
			foreach (var parameter in CreatePoint(equidistantPriceChannel, MobileStrings.Coordinate_B, () => equidistantPriceChannel.EndPoint))
				yield return parameter;
			yield return _drawingParameterViewModelFactory.CreateDistancePipsParameter(equidistantPriceChannel);
		}

		/// <summary>
		/// Yields three items per point: the header, then the time, then the price. Both editors
		/// call point() on every access, so if the channel swaps its StartPoint object, they follow
		/// the new one.
		/// </summary>
		private IEnumerable<INamedParameterViewModel> CreatePoint(IMainThreadEquidistantPriceChannel channel, string header, Func<IPoint> point)
		{
			yield return _drawingParameterViewModelFactory.CreateHeader(header);
			yield return _drawingParameterViewModelFactory.CreateDateTimeParameter(channel, () => point().DateTime, value =>
			{
				// Written before the raise, so listeners read the updated point.
				point().DateTime = value;
				channel.RaisePointsUpdatedFromMainThread();
			});
			yield return _drawingParameterViewModelFactory.CreatePriceParameter(channel, () => point().Price, value =>
			{
				// Same order as for the time: store the price, then notify.
				point().Price = value;
				channel.RaisePointsUpdatedFromMainThread();
			});
		}
	}
}
