/*
 * A visibility flag with a change event.
 */
using System;

namespace Mobile.ViewModels.Controls.BalanceLine
{
	public interface IBalanceLineVisibilityService
	{
		bool IsVisible { get; }
		event Action IsVisibleChanged;
	}
}
