/*
 * Declares one string constant, DefaultValue, for the balance line controls.
 */
namespace Mobile.ViewModels.Controls.BalanceLine
{
	public static class BalanceLineConstants
	{
		public const string DefaultValue = "";
	}
}
