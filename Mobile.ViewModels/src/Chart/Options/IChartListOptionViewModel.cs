/*
 * Declares a list-style chart option: the available option strings, a settable selected option and
 * an asynchronous choose command.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Chart.Options
{
    public interface IChartListOptionViewModel : IChartOptionViewModel, IViewModel
    {
        string[] OptionsList { get; }
        string SelectedOption { get; set; }
        IAsyncMobileRelayCommand ChooseOptionCommand { get; }
    }
}
