/*
 * Tab titled Unbound VMs that exposes fixed placeholder text, no toolbar items and no info
 * message. It creates no resources, so Dispose has nothing to release.
 */
using Core.Container.Attributes;
using System.Collections.Generic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.UnboundViewModels
{
	[Export(InstanceKind.ReusableSingle, typeof(IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel))]
	public class MemoryTrafficReportTestToolUnboundViewModelsTabViewModel :
		ViewModel,
		IMemoryTrafficReportTestToolUnboundViewModelsTabViewModel
	{
		public string AnalyticScreenId => nameof(MemoryTrafficReportTestToolUnboundViewModelsTabViewModel);

		public string Title => "Unbound VMs";

		public string TabInfoMessage => default;

		public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
			System.Array.Empty<IToolbarItemViewModel>();

		/// <summary>
		/// Fixed text; nothing in this class ever changes it.
		/// </summary>
		public string UnboundViewModels { get; } = "UnboundViewModels placeholder";

		public void Dispose()
		{ }
	}
}
