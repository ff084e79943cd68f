using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// Newer items first; items of the same time by descending id, items without an id last.
	/// </summary>
	[Export(InstanceKind.SingleInstance, typeof(IBlotterItemComparer))]
	public class BlotterItemComparer : IBlotterItemComparer
	{
		public int Compare(IBlotterItem x, IBlotterItem y)
		{
			if (ReferenceEquals(x, y))
				return 0;
			if (x == null)
				return 1;
			if (y == null)
				return -1;

			var result = y.UtcItemTime.CompareTo(x.UtcItemTime);
			if (result != 0)
				return result;

			return (y.DynamicAndNotUniqueId ?? long.MinValue).CompareTo(x.DynamicAndNotUniqueId ?? long.MinValue);
		}
	}
}
