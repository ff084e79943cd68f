/*
 * Classifies where the chart's default start index lies against the visible viewport and offers a
 * command that scrolls to the rightmost position and then rescales the panel. The constructor
 * hooks viewport moves and resizes to Refresh and calls it once, so the kind is set before any
 * event arrives. Dispose unhooks both events and disposes the command and the service this
 * instance owns.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Commands;

using IIPanelViewModelContainer = Core.Container.IFactory<Mobile.ViewModels.Chart.Panels.IPanelViewModel, Mobile.ViewModels.Chart.Controllers.IScrollToTheRightestPositionService>;

namespace Mobile.ViewModels.Chart.Panels
{
	[Export(InstanceKind.SingleInstancePerResolve, typeof(IScrollToDefaultPositionViewModel))]
	public class ScrollToDefaultPositionViewModel : ViewModel, IScrollToDefaultPositionViewModel
	{
		private readonly IScrollToTheRightestPositionService _scrollToTheRightestPositionService;
		private readonly IViewPort _viewPort;
		private ScrollToDefaultPositionKind _scrollToDefaultPositionKind;

		public ScrollToDefaultPositionViewModel(IPanelViewModel panelViewModel, IIPanelViewModelContainer scrollToTheRightestPositionServiceFactory)
		{
			_viewPort = panelViewModel.ChartContext.ViewPort;
			// The factory builds the service for this panel, so this instance owns it and disposes
			// it.
			_scrollToTheRightestPositionService = scrollToTheRightestPositionServiceFactory.Create(panelViewModel);
			ScrollToTheEndCommand = new UIThreadRelayCommand(() =>
			{
				_scrollToTheRightestPositionService.ScrollToTheRightestPosition();
				panelViewModel.ScaleToFit();
			});
			_viewPort.Changed += Refresh;
			_viewPort.SizeChanged += Refresh;
			Refresh();
		}

		public ScrollToDefaultPositionKind ScrollToDefaultPositionKind
		{
			get => _scrollToDefaultPositionKind;
			private set
			{
				if (_scrollToDefaultPositionKind == value)
					return;

				_scrollToDefaultPositionKind = value;
				RaisePropertyChanged(nameof(ScrollToDefaultPositionKind));
			}
		}

		public IMobileCommand ScrollToTheEndCommand { get; }

		private void Refresh(ViewPortFields _) => Refresh();

		private void Refresh()
		{
			var defaultStartIndex = _viewPort.DefaultStartIndex;
			// With default index 100 and first visible index 120, the default lies before the
			// view, which gives FromFuture.
			if (defaultStartIndex < _viewPort.XCoordinate.Index)
			{
				ScrollToDefaultPositionKind = ScrollToDefaultPositionKind.FromFuture;
				return;
			}

			// With default index 100 and last visible index 80 the result is FromPast; if neither
			// test holds, the default bar is on screen.
			if (defaultStartIndex > _viewPort.MaxVisibleIndex)
			{
				ScrollToDefaultPositionKind = ScrollToDefaultPositionKind.FromPast;
				return;
			}

			ScrollToDefaultPositionKind = ScrollToDefaultPositionKind.InsideVisibleArea;
		}

		public void Dispose()
		{
			_viewPort.Changed -= Refresh;
			_viewPort.SizeChanged -= Refresh;
			ScrollToTheEndCommand.Dispose();
			_scrollToTheRightestPositionService.DisposeIfDisposable();
		}
	}
}
