/*
 * Titled, read-only list of offset view models for one group. It has a shared Empty instance for
 * when there is no data.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Deals;
using Mobile.ViewModels.Apps.TradeApp.History.Offsets;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails.Info;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info
{
	public class DealOffsetCollectionViewModel : ViewModel, IDealOffsetCollectionViewModel
	{
		public string Title { get; }
		public IReadOnlyCollection<IDealOffsetViewModel> OffsetViewModels { get; }
		public bool IsEmpty { get; }

		/// <summary>
		/// Backs the static Empty instance: blank title, zero items, IsEmpty true. Calling Dispose
		/// on it does nothing, because the array is empty.
		/// </summary>
		private DealOffsetCollectionViewModel()
		{
			Title = string.Empty;
			OffsetViewModels = Enumerable.Empty<IDealOffsetViewModel>().ToArray();
			IsEmpty = true;
		}

		public DealOffsetCollectionViewModel(string title, IReadOnlyCollection<IOffset> offsets, IDealOffsetViewModelsFactory dealOffsetViewModelsFactory)
		{
			Title = title;
			// Builds one view model per offset, in input order, and stores them in an array so
			// later reads don't enumerate again.
			OffsetViewModels = offsets.Select(dealOffsetViewModelsFactory.CreateOffsetViewModel).ToArray();
			// IsEmpty is based on the input offsets. It is computed once and does not change.
			IsEmpty = offsets.Count == 0;
		}

		public void Dispose()
		{
			OffsetViewModels.DisposeAll();
		}

		public static readonly DealOffsetCollectionViewModel Empty = new();
	}
}
