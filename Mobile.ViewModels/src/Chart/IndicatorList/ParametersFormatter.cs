/*
 * Formats indicator parameter values as a bracketed, comma-separated text. FormatLong prints each
 * value's ToString in dictionary order, while FormatShort swaps moving-average types and price
 * sources for short labels taken from the two maps.
 */
namespace Mobile.ViewModels.Chart.IndicatorList
{
	using System.Collections.Generic;
	using System.Linq;

	using Core.Container.Attributes;

	using Mobile.AlgoModel.Indicators.Parameters;

	[Export(InstanceKind.Shared, "Chart", typeof(IParametersFormatter))]
	public class ParametersFormatter : IParametersFormatter
	{
		/// <summary>
		/// Keyed by the enum value's ToString; a value missing from the map becomes an empty label.
		/// </summary>
		private readonly Dictionary<string, string> _maMapping = new Dictionary<string, string>
		{
			{ "Simple", "S" },
			{ "Exponential", "E" },
			{ "TimeSeries", "TS" },
			{ "Triangular", "T" },
			{ "VIDYA", "V" },
			{ "Weighted", "W" },
			{ "WilderSmoothing", "WS" },
			{ "Hull", "H" }
		};

		private readonly Dictionary<string, string> _sourceMapping = new Dictionary<string, string>
		{
			{ "Open", "O" },
			{ "High", "H" },
			{ "Low", "L" },
			{ "Close", "C" }
		};

		public string FormatShort(IUIThreadReadOnlyParameterValues parameters)
		{
			return FormatShort(parameters.Values.ToDictionary(pair => pair.Key, pair => pair.Value));
		}

		/// <summary>
		/// Keys are ignored. For example, {period: 14, maType: Simple} gives "(14, Simple)", and a
		/// null value shows up as an empty slot such as "(14, )".
		/// </summary>
		public string FormatLong(IReadOnlyDictionary<string, object> parameters)
		{
			if (parameters.Count == 0)
			{
				return string.Empty;
			}

			var strings = parameters.Values.Select(
				value =>
				{
					if (value == null)
					{
						return null;
					}

					return value.ToString();
				});
			return $"({string.Join(", ", strings)})";
		}

		private string FormatShort(Dictionary<string, object> parameters)
		{
			if (parameters.Count == 0)
			{
				return string.Empty;
			}

			// With the same input as above, this gives "(14, S)".
			var strings = parameters.Select(GetFullOrShortValue);
			return $"({string.Join(", ", strings)})";
		}

		private string GetFullOrShortValue(KeyValuePair<string, object> keyValuePair)
		{
			if (keyValuePair.Value == null)
			{
				return string.Empty;
			}

			var valueAsString = keyValuePair.Value.ToString();

			// Only the keys maType, atrMaType and source are shortened; all other keys keep their
			// full text.
			switch (keyValuePair.Key)
			{
				case "maType":
				case "atrMaType":
					return _maMapping.TryGetValue(valueAsString, out var maLabel) ? maLabel : string.Empty;
				case "source":
					return _sourceMapping.TryGetValue(valueAsString, out var sourceLabel) ? sourceLabel : string.Empty;
				default:
					return valueAsString;
			}
		}
	}
}
