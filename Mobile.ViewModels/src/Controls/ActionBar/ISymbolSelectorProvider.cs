/*
 * Exposes the current symbol context and an event raised when it changes.
 */
using System;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.ActionBar
{
	public interface ISymbolSelectorProvider
	{
		ISymbolContext SymbolContext { get; }
		event Action SymbolContextChanged;
	}
}
