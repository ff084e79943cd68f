/*
 * Free margin, margin used, margin level and stop-out level, all as strings.
 */
namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface IFreeMarginPageViewModel: IBalanceLinePageViewModel
	{
		string FreeMargin { get; }
		string MarginUsed { get; }
		string MarginLevel { get; }
		string MarginStopoutLevel { get; }
	}
}
