/*
 * A partner history tab with an active state. It provides a header for the execution time column,
 * a loading status, and a UI-thread collection of deal rows.
 */
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.History
{
    public interface IPartnerHistoryTabViewModel: ITabViewModelWithActiveState
    {
        string DealExecutionTimeColumnHeader { get; }

        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        UIThreadCollection<IPartnerDealViewModel> Deals { get; }
    }
}
