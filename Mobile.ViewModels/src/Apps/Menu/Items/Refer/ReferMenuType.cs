/*
 * Three referral menu modes; None is value zero, the default of an unset field.
 */
namespace Mobile.ViewModels.Apps.Menu.Items.Refer
{
	public enum ReferMenuType
	{
		None,
		SimpleShare,
		ReferralProgram
	}
}
