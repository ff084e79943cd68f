/*
 * Builds read-only collections of alert and margin call alert view models, and reports readiness
 * as an IReadyStatusProviderExtended.
 */
using Mobile.Domain.Application.Ready;
using System.Collections.Generic;

namespace Mobile.ViewModels.Settings.Alerts
{
	public interface IPushAndEmailAlertViewModelCollectionFactory : IReadyStatusProviderExtended
	{
		IReadOnlyCollection<IEmailAlertViewModel> CreateAlerts();

		IReadOnlyCollection<IMarginCallEmailAlertViewModel> CreateMarginCallAlerts();
	}
}
