/*
 * Adapts a view manager: it exposes the prospective top view, the back-stack views and all views
 * as plain objects, and adds, shows or removes single views. These three methods return void, so
 * callers cannot await them.
 */
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IBackStackViewsManagerAdapter
	{
		IBackStackView ProspectiveTop { get; }
		IEnumerable<IBackStackView> BackStackViews { get; }
		IEnumerable<object> AllViews { get; }
		void RemoveAsync(IBackStackView view);
		void ShowAsync(IBackStackView view);
		void AddAsync(IBackStackView view);
	}
}
