/*
 * Application-wide factory that builds GuaranteedStopLossStateValueSource instances. All of them
 * share one injected limited-risk-account source, and the GSL-allowed source is supplied per call.
 */
using Core.Container.Attributes;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
[Export(InstanceKind.SingleInstancePerApplication, typeof(IGuaranteedStopLossStateValueSourceFactory))]
public class GuaranteedStopLossStateValueSourceFactory : IGuaranteedStopLossStateValueSourceFactory
{
	public GuaranteedStopLossStateValueSourceFactory(IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource)
	{
		_isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
	}

	#region IGuaranteedStopLossStateValueSourceFactory Members

	public IGuaranteedStopLossStateValueSource Create(IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource)
	{
		// Each call returns a new instance, and disposing it detaches its handlers from both input
		// sources.
		return new GuaranteedStopLossStateValueSource(false, _isLimitedRiskAccountEagerValueSource, isGuaranteedStopLossAllowedValueSource);
	}

	public IGuaranteedStopLossStateValueSource CreateForModifyPosition(IIsGuaranteedStopLossAllowedValueSource isGuaranteedStopLossAllowedValueSource)
	{
		// Passes true for the construction flag. So with GSL allowed and no limited-risk account,
		// an unchecked box yields None here, while the same inputs give FullAccess from Create.
		return new GuaranteedStopLossStateValueSource(true, _isLimitedRiskAccountEagerValueSource, isGuaranteedStopLossAllowedValueSource);
	}

	#endregion

	#region Implementation

	private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;

	#endregion
}
}
