using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// Two items are the same blotter entry when kind and id match; items without an id match by
	/// kind and time.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IBlotterItemEqualer))]
	public class BlotterItemEqualer : IBlotterItemEqualer
	{
		public bool AreEqual(IBlotterItem x, IBlotterItem y)
		{
			if (ReferenceEquals(x, y))
				return true;
			if (x == null || y == null || x.ItemType != y.ItemType)
				return false;

			if (x.DynamicAndNotUniqueId.HasValue || y.DynamicAndNotUniqueId.HasValue)
				return x.DynamicAndNotUniqueId == y.DynamicAndNotUniqueId;

			return x.UtcItemTime == y.UtcItemTime;
		}
	}
}
