/*
 * Dialog listing favorite chart periods as items in a UI-thread collection, with commands to open
 * the tabbed period selector and to close.
 */
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Dialogs.Base;
using Core.Binding.Core;

namespace Mobile.Droid.ViewModels.Chart
{
    public interface IShowFavoriteChartFramePeriodsDialogFragmentViewModel : IDialogViewModel
    {
        UIThreadCollection<IShowFavoriteChartFramePeriodsDialogFragmentItemViewModel> Items { get; }
        IMobileCommand NavigateToTabbedPeriodSelector { get; }
        IMobileCommand CloseCommand { get; }
    }
}
