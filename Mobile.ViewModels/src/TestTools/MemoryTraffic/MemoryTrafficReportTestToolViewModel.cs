/*
 * Tabbed page for a memory traffic report with an Allocations tab and an Unbound VMs tab. The map
 * from tab kind to view-model interface is built in the constructor. The tab view models
 * themselves are created only in InitializeAsync, which registers them with the active-tab
 * registry, adds them to the page and, after base initialization, selects the first. Dispose
 * unregisters and disposes the tabs only if initialization created them, then disposes the base.
 */
using Core.Container.Attributes;
using Core.Tools.Cancellation;
using Core.Tools.Threading;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation.Registry;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations;
using Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels;
using Mobile.ViewModels.Validation;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mobile.ViewModels.Extensions;
using MemoryTrafficReportTestToolViewModelTypeDictionary = System.Collections.Generic.Dictionary<Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficReportTabs,System.Type>;
using Core.Container;

namespace Mobile.ViewModels.TestTools.MemoryTraffic
{
	[Export(InstanceKind.ReusableSingle, typeof(MemoryTrafficReportTestToolViewModel))]
	public class MemoryTrafficReportTestToolViewModel : TabbedPageViewModel<TabbedViewModelInitParameters<MemoryTrafficReportTabs>, MemoryTrafficReportTabs>,
														IMemoryTrafficReportTestToolViewModel
	{
		readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
		readonly IFactory<IMemoryTrafficReportTestToolAllocationsTabViewModel> _allocationsTabViewModelFactory;

		readonly IFactory<IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel>
			_unboundViewModelsTabViewModelFactory;

		/// <summary>
		/// Null until InitializeAsync runs; Dispose checks this to know whether any tabs exist.
		/// </summary>
		ITabViewModel[] _allTabViewModels;

		public MemoryTrafficReportTestToolViewModel(IMainThreadDispatcher mainThreadDispatcher,
													IPrivateCancellationTokenFactory privateCancellationTokenFactory,
													IFactory<IFluidOnBoardingRibbonViewModel>
														fluidOnBoardingRibbonViewModelFactory,
													IScreenAnalyticService screenAnalyticService,
													IFactory<IMemoryTrafficReportTestToolAllocationsTabViewModel>
														allocationsTabViewModelFactory,
													IFactory<IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel>
														unboundViewModelsTabViewModelFactory,
													IActiveTabViewModelRegistry activeTabViewModelRegistry,
													ICurrentCultureService currentCultureService,
													IValidationAdapterFactory validationAdapterFactory)
			: base(mainThreadDispatcher,
				   privateCancellationTokenFactory,
				   fluidOnBoardingRibbonViewModelFactory,
				   screenAnalyticService,
				   currentCultureService,
				   validationAdapterFactory)
		{
			_allocationsTabViewModelFactory = allocationsTabViewModelFactory;
			_unboundViewModelsTabViewModelFactory = unboundViewModelsTabViewModelFactory;
			_activeTabViewModelRegistry = activeTabViewModelRegistry;

			// Maps each tab kind to the interface its view model implements. InitializeAsync
			// searches this map in reverse, from a view model type back to its kind.
			TabKindToViewModelTypeDictionary = new MemoryTrafficReportTestToolViewModelTypeDictionary
											   {
												   [MemoryTrafficReportTabs.Allocations] =
													   typeof(IMemoryTrafficReportTestToolAllocationsTabViewModel),
												   [MemoryTrafficReportTabs.UnboundViewModels] =
													   typeof(IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel)
											   };
		}


		protected override MemoryTrafficReportTestToolViewModelTypeDictionary TabKindToViewModelTypeDictionary { get; }

		public override string Title => "Memory Traffic Report";


		protected override async Task InitializeAsync(TabbedViewModelInitParameters<MemoryTrafficReportTabs> parameters,
													  IPublicCancellationToken cancellationToken)
		{
			// Array order decides which tab counts as first and is therefore selected initially.
			_allTabViewModels = new ITabViewModel[]
							   {
								   _allocationsTabViewModelFactory.Create(),
								   _unboundViewModelsTabViewModelFactory.Create()
							   };
			var firstViewModelType = _allTabViewModels[0].GetType();

			_activeTabViewModelRegistry.RegisterAll(_allTabViewModels);

			AddTabs(_allTabViewModels);

			// Tabs are registered and added before base initialization, and selection happens only
			// after it completes.
			await base.InitializeAsync(parameters, cancellationToken);

			// Finds the kind whose mapped interface the first tab's concrete type implements; with
			// Allocations first this yields MemoryTrafficReportTabs.Allocations. First throws when
			// nothing matches, so each created tab's interface must appear in the map.
			var firstTabKind = TabKindToViewModelTypeDictionary.First(pair => pair.Value.IsAssignableFrom(firstViewModelType)).Key;
			SetSelectedTab(firstTabKind);
		}

		public override void Dispose()
		{
			if (_allTabViewModels != null)
			{
				// Tabs are unregistered and disposed through the registry before the base page is
				// disposed.
				_activeTabViewModelRegistry.UnregisterAndDisposeAll(_allTabViewModels);
			}

			base.Dispose();
		}
	}
}
