/*
 * Tab that lists per-type allocation statistics read from MemoryTrafficService, each turned into
 * an item view model by a factory. Allocations is rebuilt from scratch whenever the
 * show-fully-collected flag or the sort order is set. Commands flip those settings or copy the
 * current list to the clipboard as text. State lives in thread-safe fields created and disposed by
 * this view model.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.Domain.MemoryProfiling;
using SortingOrder = Mobile.ViewModels.TestTools.MemoryTraffic.MemoryTrafficTestToolAllocationsSortingOrder;

namespace Mobile.ViewModels.TestTools.MemoryTraffic.Tabs.Allocations
{
	[Export(InstanceKind.ReusableSingle, typeof(IMemoryTrafficReportTestToolAllocationsTabViewModel))]
	public class MemoryTrafficReportTestToolAllocationsTabViewModel :
		ViewModel,
		IMemoryTrafficReportTestToolAllocationsTabViewModel
	{
		readonly IMobileThreadSafeField<IReadOnlyList<IMemoryTrafficAllocationViewModel>> _allocationsField;
		readonly ICopyTextToClipboardService _copyTextToClipboardService;
		readonly IMobileThreadSafeField<bool> _isFullyCollectedVisibleField;
		readonly IMemoryTrafficAllocationViewModelFactory _memoryTrafficAllocationViewModelFactory;
		readonly IMobileThreadSafeField<SortingOrder> _sortingOrderField;


		public MemoryTrafficReportTestToolAllocationsTabViewModel(
			IMemoryTrafficAllocationViewModelFactory memoryTrafficAllocationViewModelFactory,
			IMobileRelayCommandFactory relayCommandFactory,
			ICopyTextToClipboardService copyTextToClipboardService)
		{
			_memoryTrafficAllocationViewModelFactory = memoryTrafficAllocationViewModelFactory;
			_copyTextToClipboardService = copyTextToClipboardService;
			ToggleDisplayFullyCollectedObjectsCommand = relayCommandFactory.Create(ToggleCollectedObjects, default, true);
			SwitchSortingOrderCommand = relayCommandFactory.Create(SwitchSortingOrder, default, true);
			CopyToClipboardCommand = relayCommandFactory.Create(CopyToClipboard, default, true);

			// The fields must exist before UpdateAllocations runs below, because it reads both
			// settings. At that point the flag is false, so fully collected types start hidden,
			// and the sort order has its enum default.
			_isFullyCollectedVisibleField = MobileThreadSafeFields.CreateMutable<bool>(this);
			_allocationsField = MobileThreadSafeFields
				.CreateMutable<IReadOnlyList<IMemoryTrafficAllocationViewModel>>(this);
			_sortingOrderField = MobileThreadSafeFields.CreateMutable<SortingOrder>(this);

			UpdateAllocations();
		}

		public string AnalyticScreenId => nameof(MemoryTrafficReportTestToolAllocationsTabViewModel);

		public string Title => "Allocations";

		public string TabInfoMessage => default;

		public IMobileCommand ToggleDisplayFullyCollectedObjectsCommand { get; }

		public IMobileCommand SwitchSortingOrderCommand { get; }

		public IMobileCommand CopyToClipboardCommand { get; }

		public bool IsFullyCollectedVisible
		{
			get => _isFullyCollectedVisibleField.Get();
			private set
			{
				// Every assignment rebuilds the list, even when the value has not changed.
				_isFullyCollectedVisibleField.Set(value, nameof(IsFullyCollectedVisible));
				UpdateAllocations();
			}
		}

		public SortingOrder SortingOrder
		{
			get => _sortingOrderField.Get();
			private set
			{
				// Changing the order rebuilds and re-sorts the whole list rather than reordering
				// existing items.
				_sortingOrderField.Set(value, nameof(SortingOrder));
				UpdateAllocations();
			}
		}

		public IReadOnlyList<IMemoryTrafficAllocationViewModel> Allocations
		{
			get => _allocationsField.Get();
			private set => _allocationsField.Set(value, nameof(Allocations));
		}

		public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
			Array.Empty<IToolbarItemViewModel>();

		void ToggleCollectedObjects()
		{
			IsFullyCollectedVisible = !IsFullyCollectedVisible;
		}

		void SwitchSortingOrder()
		{
			// Alternates between the two orders; any other current value switches to
			// ByAllocatedCount.
			SortingOrder = SortingOrder == SortingOrder.ByAllocatedCount
							   ? SortingOrder.ByRemainingCount
							   : SortingOrder.ByAllocatedCount;
		}

		void CopyToClipboard()
		{
			var lineBreak = Environment.NewLine;
			// Entries are separated by a blank line. Each entry is the bold type name, then
			// Allocated, Collected and Remaining on their own lines, for example **Foo**,
			// Allocated: 12, Collected: 9, Remaining: 3.
			var result = string.Join($"{lineBreak}{lineBreak}",
									 Allocations.Select(allocation => $"**{allocation.TypeName}**" +
																	  $"{lineBreak}" +
																	  $"Allocated: {allocation.TotalAllocations}" +
																	  $"{lineBreak}" +
																	  $"Collected: {allocation.TotalCollections}" +
																	  $"{lineBreak}" +
																	  $"Remaining: {allocation.Remaining}"));

			_copyTextToClipboardService.CopyToClipboard(result);
		}

		void UpdateAllocations()
		{
			// Creates new item view models from the service's current snapshot. Items with zero
			// remaining are dropped unless fully collected ones are shown. The rest are sorted in
			// descending order by total allocations or by remaining count, depending on
			// SortingOrder.
			Allocations = MemoryTrafficService.Allocations.Select(pair => _memoryTrafficAllocationViewModelFactory
																	   .Create(pair.Value))
											  .Where(allocation =>
														 IsFullyCollectedVisible || allocation.Remaining > 0)
											  .OrderByDescending(allocation => SortingOrder == SortingOrder.ByAllocatedCount
																		   ? allocation.TotalAllocations
																		   : allocation.Remaining)
											  .ToList();
		}

		public void Dispose()
		{
			// Disposes the current allocation items, then the fields, then the three commands.
			TabToolbarItemViewModelCollection.DisposeAll();
			Allocations.DisposeAll();
			_isFullyCollectedVisibleField.Dispose();
			_allocationsField.Dispose();
			_sortingOrderField.Dispose();
			ToggleDisplayFullyCollectedObjectsCommand.Dispose();
			SwitchSortingOrderCommand.Dispose();
			CopyToClipboardCommand.Dispose();
		}
	}
}
