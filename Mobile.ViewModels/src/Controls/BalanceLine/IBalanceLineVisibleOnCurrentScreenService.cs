/*
 * Visibility and navigation-bar button visibility, sharing one change event.
 */
using System;

namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface IBalanceLineVisibleOnCurrentScreenService
	{
		bool IsVisible { get; }
		bool IsButtonVisibleOnNavigationBar { get; }
		event Action IsVisibleChanged;
	}
}
