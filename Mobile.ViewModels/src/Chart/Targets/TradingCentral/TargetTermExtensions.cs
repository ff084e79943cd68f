using Mobile.Domain.Trading.Signals;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral
{
	public static class TargetTermExtensions
	{
		/// <summary>
		/// The horizon of a Trading Central target as shown on its sheet.
		/// </summary>
		public static string ToDisplayString(this TargetTerm targetTerm)
		{
			return targetTerm == TargetTerm.Short ? "Short term" : "Medium term";
		}
	}
}
