/*
 * Base of every drawing, made of a type tag, a DrawingType enum name and shared data, with the
 * generic form adding a typed parameters object.
 */
using Mobile.Domain.Chart.JsonConverters;
using Mobile.Domain.Drawings;
using Newtonsoft.Json;
using System;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class DrawingBaseJson
	{
		/// <summary>
		/// This property is get-only, so Newtonsoft writes it as "Drawing" but never sets it from
		/// incoming JSON.
		/// </summary>
		[JsonProperty("type")]
		public string Type { get; } = "Drawing";
		[JsonProperty("typeName"), JsonConverter(typeof(EnumJsonConverter<DrawingType>))]
		public DrawingType TypeName { get; set; }
		[JsonProperty("data")]
		public DrawingDataJson Data { get; set; } = null!;
	}
	/// <summary>
	/// T selects the parameter class, and each concrete drawing fixes it through its base type
	/// argument.
	/// </summary>
	public class DrawingBaseJson<T> : DrawingBaseJson
	{
		[JsonProperty("parameters")]
		public T Parameters { get; set; } = default!;
	}
}
