/*
 * Immutable redirect and profile-section flags for a sponsor; IsAvailable copies
 * ShowMyPartnerProfileSection once, so a with-expression changing that flag leaves it unchanged.
 */
using Mobile.Domain.Social;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks
{
	public record SponsorSettings(
		bool LiveAccountCreationRedirect,
		bool DemoAccountCreationRedirect,
		bool DepositRedirect,
		bool WithdrawalRedirect,
		bool ShowMyPartnerProfileSection) : ISponsorSettings
	{
		public bool IsAvailable { get; } = ShowMyPartnerProfileSection;
	}
}
