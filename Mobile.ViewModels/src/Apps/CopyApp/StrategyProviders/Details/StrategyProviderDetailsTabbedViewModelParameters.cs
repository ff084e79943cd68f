/*
 * Carries the parameters for opening a strategy provider's details screen, built only through two
 * factory methods that both open on the Overview tab. One of them also attaches an invite link
 * code and id. Private setters fix the values once created.
 */
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details
{

	public class StrategyProviderDetailsTabbedViewModelParameters: TabbedViewModelInitParameters<StrategyProviderDetailsTabKind>
	{
		public long StrategyProviderId { get; private set; }
		/// <summary>
		/// Stays null when built through Create, so consumers must handle its absence.
		/// </summary>
		public InviteLinkParameters InviteLinkParameters { get; private set; }

		public static StrategyProviderDetailsTabbedViewModelParameters Create(long strategyProviderId)
		{
			return new StrategyProviderDetailsTabbedViewModelParameters
       		{
       			StrategyProviderId = strategyProviderId,
       			DesiredTabKind = StrategyProviderDetailsTabKind.Overview,
       		};
		}

		public static StrategyProviderDetailsTabbedViewModelParameters CreateWithInviteParams(long strategyProviderId, string inviteLinkCode, long inviteLinkId)
		{
			return new StrategyProviderDetailsTabbedViewModelParameters
			{
				StrategyProviderId = strategyProviderId,
				DesiredTabKind = StrategyProviderDetailsTabKind.Overview,
				InviteLinkParameters = new InviteLinkParameters(inviteLinkCode, inviteLinkId)
			};
		}
	}

}
