/*
 * Line style parameters from the base class plus an optional magnet setting.
 */
using Core.Protobuf;
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Mobile.Domain.Drawings.Magnet;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class CommonLineDrawingParametersJson : CommonLineDrawingWithoutMagnetParametersJsonBase
	{
		/// <summary>
		/// The magnet is passed through EnumJsonConverter&lt;MagnetType&gt;, and it stays null when
		/// the key is absent.
		/// </summary>
		[JsonProperty("magnet"), JsonConverter(typeof(EnumJsonConverter<MagnetType>))]
		public MagnetType? Magnet { get; set; }
	}
}
