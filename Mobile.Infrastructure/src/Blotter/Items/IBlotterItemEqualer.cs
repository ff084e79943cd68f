/*
 * Tests two blotter items for equality, apart from their own Equals.
 */
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	public interface IBlotterItemEqualer
	{
		bool AreEqual(IBlotterItem x, IBlotterItem y);
	}
}
