/*
 * Exposes the current title view type and an event raised when it changes.
 */
using System;

namespace Mobile.ViewModels.Controls.ActionBar
{
	public interface ITitleViewTypeProvider
	{
		TitleViewType CurrentType { get; }
		event Action TypeChanged;
	}
}
