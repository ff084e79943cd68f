/*
 * Contract for one checkable, enable-aware row in a symbol picker that holds disposable resources.
 * It exposes a thread-safe status source and a pip size, can write its symbol into a context, and
 * can match itself against another symbol, which may be null.
 */
using System;
using JetBrains.Annotations;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.SymbolStatus;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SymbolSelector
{
	public interface ISymbolSelectorItemViewModel : ICheckBoxItemViewModel, IIsEnabled, IDisposable
	{
		IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
		decimal PipSize { get; }

		void ApplySymbolToContext ([NotNull] IContext<ISymbol> context);
		bool IsMySymbol ([CanBeNull] ISymbol otherSymbolModel);
	}
}
