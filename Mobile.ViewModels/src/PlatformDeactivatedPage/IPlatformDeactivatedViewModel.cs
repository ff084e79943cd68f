/*
 * A navigable screen carrying a broker name and contact information; it provides a title and an
 * analytic id and hides the action bar.
 */
using Core.GuiSettings.Model;

using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PlatformDeactivatedPage
{
    public interface IPlatformDeactivatedViewModel : INavigatableViewModel,
                                                     ITitleProvider,
                                                     IAnalyticIdProvider,
                                                     IHidesActionBar
    {
        string BrokerName { get; }

        ContactInformation ContactInformation { get; }
    }
}
