/*
 * Init parameters for the funds management screen. The desired tab defaults to Deposits unless the
 * caller sets another kind.
 */
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public class FundsManagementViewModelParameters:
        TabbedViewModelInitParameters<FundsManagementTabKind>
    {
        public FundsManagementViewModelParameters()
        {
            DesiredTabKind = FundsManagementTabKind.Deposits;
        }

        public bool NeedsToBeExpandedOnFullscreenChart { get; init; }
    }
}
