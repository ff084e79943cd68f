/*
 * Common line parameters plus a displayPrices flag, which is false when absent.
 */
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class FibonacciDrawingParametersJson : CommonLineDrawingParametersJson
	{
		[JsonProperty("displayPrices")]
		public bool DisplayPrices { get; set; }
	}
}
