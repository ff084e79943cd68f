/*
 * Tests that run against the started app, shared through the "Droid start" collection fixture.
 * Each test checks that the main container was built before resolving anything from it. The first
 * test shows the tutorial, its offer, the set-up switcher and the colour picker through
 * ScreenHost. It reads their values on the UI thread with OnUIThread and uses WaitFor to poll for
 * changes that land after a click. The other two tests check that the container's factories hand
 * out a distinct object on each Create call.
 */
using System.Linq;
using Android.Widget;
using Mobile.Droid.miriNex;
using Mobile.Droid.miriNex.Views.Chart;
using Mobile.Droid.miriNex.Views.Controls.RecyclerView;
using Mobile.Droid.ViewModels.Chart;
using Mobile.Tests.Droid;
using Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;
using Mobile.ViewModels.Controls.ColorPicker;
using Mobile.ViewModels.Dialogs.ColorPicker.Standard;
using Mobile.ViewModels.Dialogs.ChartTutorialConfirmationDialog;
using Xunit;

namespace Mobile.Tests.Views.Chart
{
    /// <summary>The chart's screens that stand without a symbol from the server: tutorial and its offer, set-up switcher, colour picker.</summary>
    [Collection("Droid start")]
    public class ChartViewsTests : System.IDisposable
    {
        /// <summary>
        /// The fixture is shared by every test in the collection, so all tests see the same started
        /// app and container.
        /// </summary>
        private readonly DroidStartFixture _start;

        public ChartViewsTests(DroidStartFixture start)
        {
            _start = start;
        }

        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so the screens
        /// this test showed are closed before the next test starts.
        /// </summary>
        public void Dispose() => ScreenHost.CloseAll(_start);

        [Fact]
        public void TheTutorialSwitcherAndColourPickerBindTheirViewModels()
        {
            Assert.True(_start.MainContainerBuilt);
            var tutorial = ScreenHost.Show<ChartTutorialDialogFragment>(_start, ScreenHost.Create<ChartTutorialDialogFragmentViewModel>());
            // The first slide is kept so that a click can be detected by the selected slide no
            // longer being this object.
            var first = _start.OnUIThread(() => tutorial.DataContext.ChartTutorialViewModel.SelectedChartTutorialSlideViewModel);
            // Both sides are read on the UI thread, and the button must show the view model's text
            // for the current slide.
            Assert.Equal(_start.OnUIThread(() => tutorial.DataContext.ChartTutorialViewModel.NextOrDoneButtonText),
                         _start.OnUIThread(() => tutorial.View.FindViewById<Button>(Resource.Id.ListPage_Button2).Text));
            _start.OnUIThread(() => tutorial.View.FindViewById<Button>(Resource.Id.ListPage_Button2).PerformClick());
            // WaitFor keeps calling the lambda until it returns non-null; the lambda returns the
            // fragment only once the selected slide has changed, so NotNull means the click moved
            // the tutorial on.
            Assert.NotNull(_start.WaitFor(() => tutorial.DataContext.ChartTutorialViewModel.SelectedChartTutorialSlideViewModel != first ? tutorial : null));

            // The tutorial's offer: its title, and a button gives the chart its answer.
            var answer = new System.Threading.Tasks.TaskCompletionSource<ChartTutorialConfirmationResult>();
            // The view model completes the TaskCompletionSource with the user's choice; it is
            // built on the UI thread with the navigation service and command factory taken from
            // the container.
            var offer = ScreenHost.Show<ChartTutorialConfirmationDialogFragment>(_start, _start.OnUIThread(() => new ChartTutorialConfirmationDialogFragmentViewModel(answer,
                Core.Tools.Application.Resolver.Instance.Resolve<Mobile.ViewModels.Services.Navigation.INavigationService>(),
                Core.Tools.Application.Resolver.Instance.Resolve<Mobile.ViewModels.Commands.Navigation.INavigationCommandFactory>())));
            Assert.Equal(_start.OnUIThread(() => offer.DataContext.Title), _start.OnUIThread(() => offer.View.FindViewById<TextView>(Resource.Id.ListPage_Text).Text));
            _start.OnUIThread(() => offer.View.FindViewById<Button>(Resource.Id.ListPage_Button2).PerformClick());
            // Wait returns false when the 20-second limit passes, so a click that never answers
            // fails the test instead of blocking it.
            Assert.True(answer.Task.Wait(System.TimeSpan.FromSeconds(20)));
            Assert.Equal(ChartTutorialConfirmationResult.Later, answer.Task.Result);

            var switcher = ScreenHost.Show<ChartDrawingsSetUpSwitcherDialogFragment>(_start, ScreenHost.Create<IChartDrawingsSetUpSwitcherViewModel>());
            // The null-coalescing on both sides makes a null description equal to empty text.
            Assert.Equal(_start.OnUIThread(() => switcher.DataContext.DescriptionText ?? ""),
                         _start.OnUIThread(() => switcher.View.FindViewById<TextView>(Resource.Id.ListPage_Text).Text ?? ""));

            // A colour's row selects it.
            var picker = ScreenHost.Show<StandardColorPickerView>(_start, ScreenHost.Create<IStandardColorPickerPageViewModel>(new ColorPickerViewModelParameters()));
            var list = _start.OnUIThread(() => picker.View.FindViewById<DecoratedRecyclerView>(Resource.Id.ListPage_List));
            // The colours are flattened row by row, so their order is the order the list is
            // expected to show them in.
            var colours = _start.OnUIThread(() => picker.DataContext.StandardColorPickerViewModel.Rows.SelectMany(row => row.Colors).ToList());
            // One list item per colour: for example, two rows of five colours must give an adapter
            // count of 10.
            Assert.Equal(colours.Count, _start.OnUIThread(() => list.Adapter.ItemCount));
            // The second child on screen is clicked, and it is matched with colours[1] by that
            // flattened order.
            _start.OnUIThread(() => list.GetChildAt(1).FindViewById<Button>(Resource.Id.TextRow_Button).PerformClick());
            Assert.NotNull(_start.WaitFor(() => colours[1].IsSelected ? colours[1] : null));
        }

        [Fact]
        public void EachPanelGetsIndicatorInstancesOfItsOwn()
        {
            // A chart's panels, and the charts of one symbol, each make their repository through this factory; one
            // shared repository drew each indicator once per panel that heard of it.
            Assert.True(_start.MainContainerBuilt);
            var factory = Core.Tools.Application.Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Chart.Panels.Indicators.IUIThreadIndicatorInstanceRepository>>();
            // Two Create calls must return two distinct repositories.
            Assert.NotSame(_start.OnUIThread(() => factory.Create()), _start.OnUIThread(() => factory.Create()));
        }

        [Fact]
        public void EachChartPriceAlertsScreenIsANewOneAfterTheBackStackDisposedTheLast()
        {
            // The drawing tools' Alerts and an alert line's long tap push one through this factory each time.
            Assert.True(_start.MainContainerBuilt);
            var factory = Core.Tools.Application.Resolver.Instance.Resolve<Core.Container.IFactory<Mobile.ViewModels.Apps.TradeApp.PriceAlerts.IChartPriceAlertsViewModel>>();
            var first = _start.OnUIThread(() => factory.Create());
            // The cast reaches Dispose; returning 0 gives OnUIThread a value to hand back.
            _start.OnUIThread(() => { ((System.IDisposable)first).Dispose(); return 0; });
            var second = _start.OnUIThread(() => factory.Create());
            // A second Create after the first was disposed must not return that same disposed
            // object.
            Assert.NotSame(first, second);
            _start.OnUIThread(() => { ((System.IDisposable)second).Dispose(); return 0; });
        }
    }
}
