/*
 * Pairs a symbol name with a period, both kept as plain strings under "symbolName" and "period".
 */
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ChartCustomDataJson
	{
		[JsonProperty("symbolName")]
		public string SymbolName { get; set; } = null!;
		[JsonProperty("period")]
		public string Period { get; set; } = null!;
	}
}
