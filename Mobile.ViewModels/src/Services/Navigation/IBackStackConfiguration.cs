/*
 * Describes a whole back stack as an ordered, read-only list of items.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IBackStackConfiguration
	{
		IReadOnlyList<IBackStackConfigurationItem> BackStack { get; }
	}
}
