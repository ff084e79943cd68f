/*
 * Application-wide factory that returns a new MobileIsGuaranteedStopLossAllowedValueSource for
 * each symbol context passed to Create; nothing is cached or shared between calls.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;

namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
[Export(InstanceKind.SingleInstancePerApplication, typeof(IMobileIsGuaranteedStopLossAllowedValueSourceFactory))]
public class MobileIsGuaranteedStopLossAllowedValueSourceFactory : IMobileIsGuaranteedStopLossAllowedValueSourceFactory
{
	public IIsGuaranteedStopLossAllowedValueSource Create(ISymbolContext symbolContext)
	{
		return new MobileIsGuaranteedStopLossAllowedValueSource(symbolContext);
	}
}
}
