/*
 * Computes a GuaranteedStopLossState from three inputs: a flag fixed at construction, two injected
 * boolean value sources, and a checkbox value pushed in through SetGsl. A change on either
 * injected source, and every SetGsl call, invalidates this source, and CalculateValue then derives
 * the state from the current inputs. Dispose detaches from both sources before base disposal.
 */
using Core.Tools.Threading;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
public class GuaranteedStopLossStateValueSource : ValueSourcePerDependency<GuaranteedStopLossState>, IGuaranteedStopLossStateValueSource
{
	public GuaranteedStopLossStateValueSource(bool isDisabledWithoutGsl, IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource,
		IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource) : base(ThreadKind.MainThread)
	{
		_isDisabledWithoutGsl = isDisabledWithoutGsl;
		_isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
		_isGuaranteedStopLossAllowedValueSource = isGuaranteedStopLossAllowedValueSource;
		_isLimitedRiskAccountEagerValueSource.Invalidated += Invalidate;
		_isGuaranteedStopLossAllowedValueSource.Invalidated += Invalidate;
	}

	public override void Dispose()
	{
		_isLimitedRiskAccountEagerValueSource.Invalidated -= Invalidate;
		_isGuaranteedStopLossAllowedValueSource.Invalidated -= Invalidate;
		base.Dispose();
	}

	public void SetGsl(bool isGsl)
	{
		_isGuaranteedStopLossCheckedValue = isGsl;
		Invalidate();
	}

	#region Implementation

	/// <summary>
	/// The order of checks matters. When GSL is not allowed, the result is None if the box is
	/// unchecked and Disabled if it is checked. Otherwise a limited-risk account forces Disabled.
	/// With the construction flag set and the box unchecked, the result is None. Every other case
	/// gives FullAccess.
	/// </summary>
	protected override GuaranteedStopLossState CalculateValue()
	{
		if (!_isGuaranteedStopLossAllowedValueSource.Value)
		{
			if (!_isGuaranteedStopLossCheckedValue)
			{
				return GuaranteedStopLossState.None;
			}

			return GuaranteedStopLossState.Disabled;
		}

		if (_isLimitedRiskAccountEagerValueSource.Value)
		{
			return GuaranteedStopLossState.Disabled;
		}

		if (_isDisabledWithoutGsl && !_isGuaranteedStopLossCheckedValue)
		{
			return GuaranteedStopLossState.None;
		}

		return GuaranteedStopLossState.FullAccess;
	}

	private bool _isGuaranteedStopLossCheckedValue;
	private readonly bool _isDisabledWithoutGsl;
	private readonly IIsGuaranteedStopLossAllowedValueSource _isGuaranteedStopLossAllowedValueSource;
	private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;

	#endregion
}
}
