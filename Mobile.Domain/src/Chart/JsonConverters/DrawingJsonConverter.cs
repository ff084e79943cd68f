/*
 * Reads drawing JSON whose concrete shape depends on its content. The object's typeName string is
 * parsed into DrawingType, and the whole object is then deserialized into the matching concrete
 * drawing class. Writing is switched off, so the serializer writes drawings with its default logic
 * for their runtime type. A missing, unparsable or unhandled type name produces null rather than
 * an exception.
 */
using Mobile.Domain.Chart.JsonObjects;
using Mobile.Domain.Drawings;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mobile.Domain.Chart.JsonConverters
{
	public class DrawingJsonConverter : JsonConverter<DrawingBaseJson>
	{
		/// <summary>
		/// Returning false makes Json.NET skip this converter when writing, so WriteJson below is
		/// not reached through the serializer.
		/// </summary>
		public override bool CanWrite => false;

		public override void WriteJson(JsonWriter writer, DrawingBaseJson value, JsonSerializer serializer)
		{
			throw new System.NotSupportedException();
		}

		public override DrawingBaseJson ReadJson(JsonReader reader, System.Type objectType, DrawingBaseJson existingValue, bool hasExistingValue, JsonSerializer serializer)
		{
			// The object is loaded whole first because typeName can come after the other
			// properties and a JsonReader cannot be rewound to read them again.
			JObject jo = JObject.Load(reader);
			string? typeName = jo["typeName"]?.Value<string?>();

			// Enum.TryParse fails on a null typeName, returning null. It also accepts numeric
			// strings: "999" parses even with no such member and then falls to the default branch.
			if (!System.Enum.TryParse(typeName, out DrawingType type))
			{
				return null;
			}

			switch (type)
			{
				// ToObject without a serializer argument uses a fresh default serializer. Settings
				// and converters of the calling serializer are therefore not applied, though
				// converter attributes on the target classes still are.
				case DrawingType.Text: return jo.ToObject<TextDrawingJson>();
				case DrawingType.FibonacciRetracement: return jo.ToObject<FibonacciRetracementDrawingJson>();
				case DrawingType.TrendLine: return jo.ToObject<TrendLineDrawingJson>();
				case DrawingType.HorizontalLine: return jo.ToObject<HorizontalLineDrawingJson>();
				case DrawingType.VerticalLine: return jo.ToObject<VerticalLineDrawingJson>();
				case DrawingType.RayLine: return jo.ToObject<RayLineDrawingJson>();
				case DrawingType.ArrowLine: return jo.ToObject<ArrowLineDrawingJson>();
				case DrawingType.AndrewsPitchfork: return jo.ToObject<AndrewsPitchforkDrawingJson>();
				case DrawingType.SchiffPitchfork: return jo.ToObject<SchiffPitchforkDrawingJson>();
				case DrawingType.ModifiedSchiffPitchfork: return jo.ToObject<ModifiedSchiffPitchforkDrawingJson>();
				case DrawingType.FibonacciFan: return jo.ToObject<FibonacciFanDrawingJson>();
				case DrawingType.FibonacciTimezones: return jo.ToObject<FibonacciTimezonesDrawingJson>();
				case DrawingType.FibonacciExpansion: return jo.ToObject<FibonacciExpansionDrawingJson>();
				case DrawingType.FibonacciArc: return jo.ToObject<FibonacciArcDrawingJson>();
				case DrawingType.EquidistantChannel: return jo.ToObject<EquidistantChannelDrawingJson>();
				case DrawingType.Rectangle: return jo.ToObject<RectangleDrawingJson>();
				case DrawingType.Triangle: return jo.ToObject<TriangleDrawingJson>();
				case DrawingType.Ellipse: return jo.ToObject<EllipseDrawingJson>();
				case DrawingType.UpArrow: return jo.ToObject<UpArrowDrawingJson>();
				case DrawingType.DownArrow: return jo.ToObject<DownArrowDrawingJson>();
				case DrawingType.Circle: return jo.ToObject<CircleDrawingJson>();
				case DrawingType.Square: return jo.ToObject<SquareDrawingJson>();
				case DrawingType.Diamond: return jo.ToObject<DiamondDrawingJson>();
				case DrawingType.Star: return jo.ToObject<StarDrawingJson>();
				case DrawingType.UpTriangle: return jo.ToObject<UpTriangleDrawingJson>();
				case DrawingType.DownTriangle: return jo.ToObject<DownTriangleDrawingJson>();
				case DrawingType.PencilWeb: return jo.ToObject<PencilWebDrawingJson>();
				case DrawingType.PencilDesktop: return jo.ToObject<PencilDesktopDrawingJson>();
				case DrawingType.RiskReward: return jo.ToObject<RiskRewardDrawingJson>();

				// DrawingType members that have no case here also end up as null.
				default:
					return null;
			}
		}
	}
}
