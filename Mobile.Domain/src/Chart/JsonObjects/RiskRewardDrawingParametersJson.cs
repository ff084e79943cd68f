/*
 * Settings for a risk/reward drawing. The risk and reward parts each have their own colour, width
 * and stroke, alongside order, side, calculation and profit options held as strings and numbers,
 * plus fixed-ratio settings.
 */
using Core.Tools.System;
using Mobile.Domain.Chart.JsonConverters;
using Newtonsoft.Json;

namespace Mobile.Domain.Chart.JsonObjects
{
	public class RiskRewardDrawingParametersJson
	{
		/// <summary>
		/// Both colours pass through ArgbJsonConverter, so they appear in JSON as hex strings and
		/// are read back with Argb.TryFromHexString.
		/// </summary>
		[JsonProperty("riskColor")]
		[JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? RiskColor { get; set; }
		
		[JsonProperty("rewardColor")]
		[JsonConverter(typeof(ArgbJsonConverter))]
		public Argb? RewardColor { get; set; }

		[JsonProperty("comment")]
		public string? Comment { get; set; }

		[JsonProperty("riskWidth")]
		public int? RiskWidth { get; set; }

		[JsonProperty("rewardWidth")]
		public int? RewardWidth { get; set; }

		[JsonProperty("orderType")]
		public string? OrderType { get; set; }

		[JsonProperty("tradeSide")]
		public string? TradeSide { get; set; }

		[JsonProperty("calculationMode")]
		public string? CalculationMode { get; set; }

		[JsonProperty("profitType")]
		public string? ProfitType { get; set; }

		[JsonProperty("size")]
		public int? Size { get; set; }

		[JsonProperty("profitValue")]
		public int? ProfitValue { get; set; }

		[JsonProperty("fixedRatio")]
		public bool? FixedRatio { get; set; }

		[JsonProperty("fixedRatioValue")]
		public int? FixedRatioValue { get; set; }

		/// <summary>
		/// This name is written as "RiskStroke" with a capital R, unlike the others. Json.NET still
		/// fills it from "riskStroke" on read, because it falls back to a case-insensitive name
		/// match.
		/// </summary>
		[JsonProperty("RiskStroke")]
		public string? RiskStroke { get; set; }

		[JsonProperty("rewardStroke")]
		public string? RewardStroke { get; set; }
	}
}
