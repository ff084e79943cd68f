/*
 * Singleton check that a stop-loss pips value keeps the minimal distance. The guaranteed minimum
 * applies only when the flag is set. It returns a localized message or null.
 */
using System;
using Core.Container.Attributes;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Controls.Protections
{
    [Export(InstanceKind.Singleton, typeof(IMinStopLossPipsValueValidator))]
    public class MinStopLossPipsValueValidator : IMinStopLossPipsValueValidator
    {
        public string GetErrorOrNull(bool isGuaranteedStopLoss, decimal pipsValue, decimal? guaranteedStopLossMinDistance,
            decimal? stopLossMinDistance)
        {
            var minDistance = isGuaranteedStopLoss ? guaranteedStopLossMinDistance : stopLossMinDistance;
            // A missing minimum always passes, and the sign is ignored. With a minimum of 10, -12
            // passes, and 8 fails with a message showing 10.
            if (!minDistance.HasValue || Math.Abs(pipsValue) >= minDistance.Value)
            {
                return null;
            }

            return string.Format(MobileStrings.StopLossProtectionView_TheMinimumDistanceForStopLossIs_0, minDistance.Value);
        }
    }
}
