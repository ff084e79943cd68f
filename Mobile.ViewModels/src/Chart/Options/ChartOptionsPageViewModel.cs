/*
 * Backs the chart settings page that opens from the full-screen chart. The constructor builds an
 * option list view model from the chart JSON context and a single tutorial help toolbar item.
 * InitializeAsync passes the navigation parameter's flag to the list, which decides whether
 * position and order options are shown, and then runs the base initialization. Dispose releases
 * the list and the toolbar items before the base page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.LocalizedStrings;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Validation;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Chart.Options
{
	/// <summary>
	/// Navigation parameter for the page; the parameterless constructor leaves
	/// ShowPositionAndOrderOptions false, so those options are hidden unless a caller sets it.
	/// </summary>
	public class ChartOptionListViewModelParameter
	{
		public ChartOptionListViewModelParameter()
		{
		}

		public ChartOptionListViewModelParameter(bool showPositionAndOrderOptions)
		{
			ShowPositionAndOrderOptions = showPositionAndOrderOptions;
		}

		public bool ShowPositionAndOrderOptions { get; set; }
	}

	[Export(InstanceKind.Scoped, "Chart", typeof(IChartOptionsPageViewModel))]
	public sealed class ChartOptionsPageViewModel : OpenedFromFullScreenChartPageViewModel<ChartOptionListViewModelParameter>, IChartOptionsPageViewModel
	{
		public ChartOptionsPageViewModel(
			IChartJsonContext chartJsonContext,
			IMainThreadDispatcher mainThreadDispatcher,
			IPrivateCancellationTokenFactory privateCancellationTokenFactory,
			IFactory<IChartJsonContext, IChartOptionListViewModel> chartOptionListServiceFactory,
			IFactory<IChartTutorialToolbarItemViewModel> chartTutorialToolbarItemViewModelFactory,
			IOpenedFromFullScreenChartScreensService openedFromFullScreenChartScreensService,
			IValidationAdapterFactory validationAdapterFactory
		)
			: base(
				mainThreadDispatcher,
				privateCancellationTokenFactory,
				openedFromFullScreenChartScreensService,
				validationAdapterFactory
			)
		{
			ChartOptionListViewModel = chartOptionListServiceFactory.Create(chartJsonContext);
			ToolbarItems = new IToolbarItemViewModel[]
			{
				chartTutorialToolbarItemViewModelFactory.Create()
			};
		}

		public IChartOptionListViewModel ChartOptionListViewModel { get; }

		protected override Task InitializeAsync(ChartOptionListViewModelParameter parameters, IPublicCancellationToken cancellationToken)
		{
			// The list is initialized before base initialization starts, so its contents already
			// reflect the flag during that step.
			ChartOptionListViewModel.Initialize(parameters.ShowPositionAndOrderOptions);
			return base.InitializeAsync(parameters, cancellationToken);
		}

		public override string Title => MobileStrings.Settings;

		public override string AnalyticScreenId => "ChartOptionList";

		public IReadOnlyCollection<IToolbarItemViewModel> ToolbarItems { get; }

		/// <summary>
		/// Child view models are released first, then the base page tears itself down.
		/// </summary>
		public override void Dispose()
		{
			ChartOptionListViewModel.Dispose();
			ToolbarItems.DisposeAll();
			base.Dispose();
		}
	}
}
