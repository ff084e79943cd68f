/*
 * The constructor sets an indicator's name, parameters, output lines, scale precision, overlay
 * flag and implementing type, and record equality covers all of them.
 */
using System;
using System.Collections.Generic;

using Mobile.Indicators.Attributes;


namespace Mobile.AlgoModel.Metadata
{
	public record IndicatorMetadata : IIndicatorMetadata
	{
		/// <summary>
		/// The only property with a public setter. As a record member it takes part in equality.
		/// </summary>
		public long LastAccessTimestamp { get; set; }
		public IndicatorGroupType Group { get; init; }
		public string Name { get; }
		public IEnumerable<ParameterMetadata> Parameters { get; }
		public Type Type { get; }
		public Guid TypeGuid { get; }
		public IEnumerable<LineMetadata> Lines { get; }
		public int? ScalePrecision { get; }
		public bool IsOverlay { get; }
		public string ShortName { get; init; }
		public bool IsPercentage { get; init; }

		public IndicatorMetadata(string name, IEnumerable<ParameterMetadata> parameters, IEnumerable<LineMetadata> lines, int? scalePrecision, bool isOverlay, Type type, Guid typeGuid)
		{
			Name = name;
			Parameters = parameters;
			Lines = lines;
			ScalePrecision = scalePrecision;
			IsOverlay = isOverlay;
			TypeGuid = typeGuid;
			IsOverlay = isOverlay;
			Type = type;

			// Stays empty unless an object initializer sets it.
			ShortName = string.Empty;
		}

		/// <summary>
		/// Replaces the record's generated member listing with the bare name.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}
	}
}
