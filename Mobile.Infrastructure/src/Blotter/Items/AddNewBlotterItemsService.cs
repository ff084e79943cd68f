/*
 * Merges two blotter item lists. Every existing item equal to any new item is dropped, the new
 * items are appended, and the whole list is sorted with the injected comparer. The repository uses
 * this merge for history pages and applied updates alike.
 */
using Core.Container.Attributes;
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// New items replace the existing items they are equal to; the result is in blotter order.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IAddNewBlotterItemsService))]
	public class AddNewBlotterItemsService : IAddNewBlotterItemsService
	{
		private readonly IBlotterItemComparer _blotterItemComparer;
		private readonly IBlotterItemEqualer _blotterItemEqualer;

		public AddNewBlotterItemsService(IBlotterItemEqualer blotterItemEqualer, IBlotterItemComparer blotterItemComparer)
		{
			_blotterItemEqualer = blotterItemEqualer;
			_blotterItemComparer = blotterItemComparer;
		}

		public IReadOnlyList<IBlotterItem> MergeAndSort(IReadOnlyList<IBlotterItem> existingItems, IReadOnlyList<IBlotterItem> newItems)
		{
			// Each existing item is compared with every new item, so work grows with the product
			// of both counts. Duplicates within newItems are all kept.
			var result = existingItems
				.Where(existing => !newItems.Any(newItem => _blotterItemEqualer.AreEqual(existing, newItem)))
				.Concat(newItems)
				.ToList();
			result.Sort(_blotterItemComparer);
			return result;
		}
	}
}
