/*
 * Desktop panel layout, holding one optional integer size that is written as null by default when
 * unset.
 */
using Core.GuiSettings.Chart;
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class ChartPanelDesktopJson
	{
		[JsonProperty("size")]
		public int? Size { get; set; }
	}
}
