/*
 * Makes a MarginLevel from a decimal, or the default set, whose changes DefaultLevelsChanged
 * signals.
 */
using System;

namespace Mobile.ViewModels.Settings.EmailAlerts.MarginCallAlerts
{
	public interface IMarginLevelsFactory
	{
		MarginLevel Create(decimal level);
		MarginLevel[] CreateDefault();
		event Action DefaultLevelsChanged;
	}
}
