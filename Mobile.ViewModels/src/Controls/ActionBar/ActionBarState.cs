/*
 * These are flags: Scrollable is 1 and Visible is 2, so Scrollable | Visible is 3.
 */
using System;

namespace Mobile.ViewModels.Controls.ActionBar
{
	[Flags]
	public enum ActionBarState
	{
		None = 0,
		Scrollable = 1 << 0,
		Visible = 1 << 1
	}
}
