/*
 * Page listing the local chart context followed by the repository's charts, each wrapped by the
 * injected factory into a download item. The source collection is filled once in the constructor.
 * The resulting view-model collection is exposed for UI-thread binding and disposed together with
 * the page.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Core.Container;

namespace Mobile.ViewModels.TestTools.Charts
{
	[Export(InstanceKind.ReusableSingle, typeof(DownloadChartsViewModel))]
	public class DownloadChartsViewModel :
		PageViewModel<EmptyViewModelParameter>,
		IDownloadChartsViewModel
	{
		public DownloadChartsViewModel(IMainThreadDispatcher mainThreadDispatcher,
										   IPrivateCancellationTokenFactory
												   privateCancellationTokenFactory,
										   IValidationAdapterFactory validationAdapterFactory,
										   IChartRepository chartRepository,
										   IViewModelCollectionFactory viewModelCollectionFactory,
										   IFactory<IChartJsonContext, IDownloadChartItemViewModel>
											   downloadChartItemViewModelFactory)
			: base(mainThreadDispatcher,
				   privateCancellationTokenFactory,
				   validationAdapterFactory)
		{
			// The local chart is added first, so it heads the list; nothing in this class adds
			// items afterwards.
			var repositoryItemsCollection = new RepositoryItemsCollection<IChartJsonContext>(ThreadKind.UIThread);
			repositoryItemsCollection.Add(chartRepository.LocalChartContext);
			repositoryItemsCollection.AddRange(chartRepository.Charts);

			// The item factory's Create method is handed over as the mapping from each chart
			// context to its item view model.
			Charts = viewModelCollectionFactory.Create<IChartJsonContext, IDownloadChartItemViewModel>(
				repositoryItemsCollection,
				downloadChartItemViewModelFactory.Create)
											   .AsUIThreadCollection();
		}

		public IUIThreadCollection<IDownloadChartItemViewModel> Charts { get; }

		public override string AnalyticScreenId => nameof(DownloadChartsViewModel);

		public override void Dispose()
		{
			base.Dispose();

			// Base disposal runs first, then the chart item collection is disposed.
			Charts.Dispose();
		}
	}
}
