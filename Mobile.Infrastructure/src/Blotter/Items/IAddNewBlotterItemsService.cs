/*
 * Combines existing and new blotter items into one sorted read-only list.
 */
using System.Collections.Generic;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	public interface IAddNewBlotterItemsService
	{
		IReadOnlyList<IBlotterItem> MergeAndSort(
			IReadOnlyList<IBlotterItem> existingItems,
			IReadOnlyList<IBlotterItem> newItems);
	}
}
