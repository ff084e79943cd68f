/*
 * Identity and state shared by drawings, namely symbol, drawing id, panel id, lock and visibility
 * flags, and display name.
 */
using Newtonsoft.Json;
namespace Mobile.Domain.Chart.JsonObjects
{
	public class DrawingDataJson
	{
		[JsonProperty("symbolName")]
		public string SymbolName { get; set; } = null!;
		[JsonProperty("drawingId")]
		public string DrawingId { get; set; } = null!;
		[JsonProperty("panelId")]
		public string PanelId { get; set; } = null!;
		/// <summary>
		/// Both flags read as false when their keys are absent, so Visible is false for a drawing
		/// stored without "visible".
		/// </summary>
		[JsonProperty("locked")]
		public bool Locked { get; set; }
		[JsonProperty("visible")]
		public bool Visible { get; set; }
		[JsonProperty("displayName")]
		public string DisplayName { get; set; } = null!;
	}
}
