/*
 * Maps protobuf partner settings to the SponsorSettings record field by field and returns null for
 * null input. As a result, an SL partner event without settings gives a SponsorInfo whose settings
 * are null.
 */
using Core.Container.Attributes;
using Core.Protobuf.Social;
using Mobile.Domain.Social;

namespace Mobile.Infrastructure.Server.Repositories.Social.InviteLinks
{
	/// <summary>
	/// Proto translator
	/// </summary>
	[Export(typeof(ISponsorSettingsTranslator))]
	public class SponsorSettingsTranslator : ISponsorSettingsTranslator
	{
		/// <inheritdoc />
		public ISponsorSettings Translate(ProtoSLPartnerSettings protoSLSponsorSettings)
		{
			if (protoSLSponsorSettings == null)
			{
				return null;
			}

			return new SponsorSettings(
				protoSLSponsorSettings.LiveAccountCreationRedirect,
				protoSLSponsorSettings.DemoAccountCreationRedirect,
				protoSLSponsorSettings.DepositRedirect,
				protoSLSponsorSettings.WithdrawalRedirect,
				protoSLSponsorSettings.ShowMyPartnerProfileSection);
		}
	}
}
