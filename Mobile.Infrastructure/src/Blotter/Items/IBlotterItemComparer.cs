using System.Collections.Generic;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
	/// <summary>
	/// Blotter order: newest first.
	/// </summary>
	public interface IBlotterItemComparer : IComparer<IBlotterItem>
	{
	}
}
