/*
 * The credit text and its visibility flag.
 */
namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface ICreditPageElementViewModel: IBalanceLinePageViewModel
	{
		string Credit { get; }
		bool IsCreditVisible { get; }
	}
}
