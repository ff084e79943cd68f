/*
 * Shows a single-choice dialog for picking the news time filter. All seven filters appear in a
 * fixed order, with the current one preselected and labels taken from ToDisplayName. The dialog
 * result goes back to the caller unchanged.
 */
using System.Threading.Tasks;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Services.Dialogs;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
    [Export(InstanceKind.Default, typeof(ISelectNewsFilterDialogService))]
    public class SelectNewsFilterDialogService : ISelectNewsFilterDialogService
    {
        /// <summary>
        /// The order here is the order shown in the dialog. Each value needs a ToDisplayName case,
        /// because that method throws for any other value.
        /// </summary>
        private static readonly DateTimeFilter[] _allFilters = {
            DateTimeFilter.Everywhere,
            DateTimeFilter.LastWeek,
            DateTimeFilter.Yesterday,
            DateTimeFilter.Today,
            DateTimeFilter.Tomorrow,
            DateTimeFilter.NextWeek,
            DateTimeFilter.FutureWeeks
        };

        private readonly IDialogService _dialogService;

        public SelectNewsFilterDialogService(IDialogService dialogService)
        {
            _dialogService = dialogService;
        }

        public Task<DialogResult<DateTimeFilter>> Show(DateTimeFilter currentFilter)
        {
            return _dialogService.ShowSingleChoiceItemsDialogAsync(
                MobileStrings.ChoosePeriod,
                _allFilters,
                currentFilter,
                filter => filter.ToDisplayName());
        }
    }
}
