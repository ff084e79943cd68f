/*
 * Exposes the symbol state's tooltip as a message with a visibility flag. It watches one symbol
 * status value source created for the given context; when that source invalidates, both properties
 * are announced as changed and are recomputed on read. Dispose unsubscribes and then disposes the
 * source, which this object owns.
 */
using System;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Status;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    /// <summary>
    /// Shows the symbol state's tooltip (for example, trading unavailable while offline); hidden
    /// while the symbol can be traded.
    /// </summary>
    public sealed class SymbolStatusMessageForSymbolOverviewViewModel : ViewModel, ISymbolStatusMessageForSymbolOverviewViewModel, IDisposable
    {
        private readonly ISymbolStatusValueSource _symbolStatusValueSource;

        public SymbolStatusMessageForSymbolOverviewViewModel(ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolStatusValueSource> symbolStatusValueSourceFactory)
        {
            _symbolStatusValueSource = symbolStatusValueSourceFactory.Create(symbolContext);
            // Subscribed for the object's whole life; removed only in Dispose.
            _symbolStatusValueSource.Invalidated += OnStatusChanged;
        }

        /// <summary>
        /// A null status value gives an empty string rather than null, so the view always receives
        /// text.
        /// </summary>
        public string Message => _symbolStatusValueSource.Value?.SymbolState.ToToolTip() ?? string.Empty;

        /// <summary>
        /// True exactly when Message is non-empty, so a status whose tooltip is empty hides the
        /// message.
        /// </summary>
        public bool IsMessageVisible => !string.IsNullOrEmpty(Message);

        private void OnStatusChanged()
        {
            // Both properties are raised because IsMessageVisible is derived from Message.
            RaisePropertyChanged(nameof(Message));
            RaisePropertyChanged(nameof(IsMessageVisible));
        }

        public void Dispose()
        {
            // Unsubscribes before disposing, so the handler never runs against a disposed source.
            _symbolStatusValueSource.Invalidated -= OnStatusChanged;
            _symbolStatusValueSource.Dispose();
        }
    }
}
