/*
 * Reports whether a guaranteed stop loss is allowed, read from the symbol in the symbol context.
 * Each change of that context invalidates the cached value, so it is recalculated on the main
 * thread.
 */
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
internal class MobileIsGuaranteedStopLossAllowedValueSource : ValueSourcePerDependency<bool>, IIsGuaranteedStopLossAllowedValueSource
{
	public MobileIsGuaranteedStopLossAllowedValueSource(ISymbolContext symbolContext) : base(ThreadKind.MainThread)
	{
		_symbolContext = symbolContext;
		_symbolContext.ValueChanged += Invalidate;
	}

	public override void Dispose()
	{
		// The handler is detached before base disposal, so a later symbol change no longer
		// invalidates this source.
		_symbolContext.ValueChanged -= Invalidate;
		base.Dispose();
	}

	#region Implementation

	/// <summary>
	/// Recalculated per dependency, so it follows symbol changes in the context.
	/// </summary>
	protected override bool CalculateValue()
	{
		return _symbolContext.Value.IsGuaranteedStopLossAllowed;
	}

	private readonly ISymbolContext _symbolContext;

	#endregion
}
}
