/*
 * Lists the level parameters of the selected Fibonacci fan drawing for a sheet and keeps at most
 * one of them selected. Initialize fills the list once, and after that each main-thread change of
 * the selected drawing id rebuilds it. A rebuild first deselects, unsubscribes and disposes the
 * old items. Then, if the selected drawing is a fan, it creates new items through the factory,
 * subscribes to their taps and selects the first. A tap on an item makes it the selected one.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.FibonacciFan;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Levels;
using Mobile.ViewModels.Chart.Drawings.DrawingSettings.ChartSheet.Parameters;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet.DrawingDetails
{
	[Export(InstanceKind.Instance, typeof(IPriceTimeLevelsSheetViewModel))]
	public class PriceTimeLevelsSheetViewModel : Mobile.ViewModels.Base.ViewModel, IPriceTimeLevelsSheetViewModel
	{
		private readonly IMainThreadDrawingRepository _mainThreadDrawingRepository;
		private readonly ObservableCollection<IDrawingParametersSheetTextParameterViewModel> _parameterViewModelCollection;
		private readonly IPriceTimeLevelsSheetParametersFactory _priceTimeLevelsSheetParametersFactory;
		private readonly IThreadSafeChartContext _threadSafeChartContext;
		private IDrawingParametersSheetTextParameterViewModel _selectedParameter;

		public PriceTimeLevelsSheetViewModel(
			IThreadSafeChartContext threadSafeChartContext,
			IMainThreadDrawingRepository mainThreadDrawingRepository,
			IPriceTimeLevelsSheetParametersFactory priceTimeLevelsSheetParametersFactory)
		{
			_threadSafeChartContext = threadSafeChartContext;
			_mainThreadDrawingRepository = mainThreadDrawingRepository;
			_priceTimeLevelsSheetParametersFactory = priceTimeLevelsSheetParametersFactory;

			_threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread += RefreshParameters;

			_parameterViewModelCollection = new ObservableCollection<IDrawingParametersSheetTextParameterViewModel>();
			Parameters = _parameterViewModelCollection.AsUIThreadCollection();
		}

		public void Initialize()
		{
			RefreshParameters();
		}

		public UIThreadCollection<IDrawingParametersSheetTextParameterViewModel> Parameters { get; }

		public IDrawingParametersSheetTextParameterViewModel SelectedParameter
		{
			get => _selectedParameter;
			// Keeps the items' IsSelected flags in step with this property: the old item is
			// cleared before the new one is set, and assigning the same item does nothing.
			private set
			{
				if (_selectedParameter == value)
				{
					return;
				}

				if (_selectedParameter != null)
				{
					_selectedParameter.IsSelected = false;
				}
				
				if (value != null)
				{
					value.IsSelected = true;
				}

				SetProperty(ref _selectedParameter, value);
			}
		}

		private IMainThreadFibonacciFan GetSelectedDrawing()
		{
			// Yields null when no drawing has the selected id or when that drawing is not a
			// Fibonacci fan.
			return _mainThreadDrawingRepository.Items.FirstOrDefault(d =>
				d.InstanceId == _threadSafeChartContext.SelectedDrawingIdContext.MainThreadValue) as IMainThreadFibonacciFan;
		}

		private void RefreshParameters()
		{
			var fibonacciFan = GetSelectedDrawing();
			// Clearing comes before the null check so that deselecting a drawing, or selecting
			// another kind of drawing, empties the list.
			ClearParameters();

			if (fibonacciFan == null)
			{
				return;
			}
			
			var parameterViewModels = _priceTimeLevelsSheetParametersFactory.CreateParameters(fibonacciFan);

			foreach (var parameterViewModel in parameterViewModels)
			{
				parameterViewModel.Tapped += ParameterViewModelOnTapped;
				_parameterViewModelCollection.Add(parameterViewModel);
			}

			// First throws InvalidOperationException if the factory returns no parameters for the
			// fan.
			SelectedParameter = _parameterViewModelCollection.First();
		}

		private void ClearParameters()
		{
			// Deselecting first clears the old item's IsSelected before that item is disposed.
			SelectedParameter = null;

			foreach (var viewModel in _parameterViewModelCollection)
			{
				viewModel.Tapped -= ParameterViewModelOnTapped;
				viewModel.DisposeIfDisposable();
			}

			_parameterViewModelCollection.Clear();
		}

		private void ParameterViewModelOnTapped(IDrawingParametersSheetParameterViewModelBase sheetParameterViewModel)
		{
			SelectedParameter = (IDrawingParametersSheetTextParameterViewModel) sheetParameterViewModel;
		}

		public void Dispose()
		{
			ClearParameters();
			_threadSafeChartContext.SelectedDrawingIdContext.ChangedInMainThread -= RefreshParameters;
		}
	}
}
