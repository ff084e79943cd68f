using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Trading.Positions.Aggregation;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Symbols.Trade;
using System.Collections.Generic;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Instrumentation.ContextWatcher;
using Mobile.ViewModels.Localization;
using Mobile.Domain;
using Core.Tools.Threading;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Apps.TradeApp.Positions;
using System.Linq;using Mobile.Domain.Localization;
using Mobile.ViewModels.Services.Application;
using Mobile.ViewModels.Controls.ActionButton;
using Mobile.ViewModels.Services.Analytic;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
	/// <summary>
	/// Prototype export: each resolution gets its own instance, so each one must be disposed to
	/// release its symbol subscription.
	/// </summary>
	[Export(InstanceKind.Prototype, typeof(ISymbolPositionsTabViewModel), typeof(SymbolPositionsTabViewModel))]
	public class SymbolPositionsTabViewModel : PositionsTabViewModelBase, ISymbolPositionsTabViewModel
	{
		private readonly ISymbolContext _symbolContext;

		public IEnumerable<TutorialStep> SupportedSteps { get; }

		/// <summary>
		/// Both the flat and the aggregated views are refreshed so they keep showing the same
		/// symbol.
		/// </summary>
		private void SymbolContextOnValueChanged()
		{
			FilteredPositions.Refresh();
			FilteredAggregatedPositions.Refresh();
		}

		/// <summary>
		/// Unsubscribes before base disposal, so a symbol change arriving meanwhile cannot refresh
		/// collections that are being torn down.
		/// </summary>
		public override void Dispose()
		{
			_symbolContext.ValueChanged -= SymbolContextOnValueChanged;

			base.Dispose();
		}
	}
}
