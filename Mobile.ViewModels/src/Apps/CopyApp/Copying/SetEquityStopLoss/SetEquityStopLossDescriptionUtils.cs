/*
 * Builds the worked example for the equity stop loss screen by filling a localized sentence with
 * four fixed amounts.
 */
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SetEquityStopLoss
{
    public static class SetEquityStopLossDescriptionUtils
    {
        /// <summary>
        /// A no-break space and three zeroes, so "10" prints as "10 000" and the thousands group
        /// never wraps onto a line of its own.
        /// </summary>
        private const string NoBreakSpaceAndThreeZeroes = "\u00A0000";
        
        public static string GetDescription()
        {
            return $"{MobileStrings.ExampleColon} " +
                string.Format(MobileStrings
                    .IfYourAccountBalanceIs_0_AndYouSetYourEquitySettingTo_1_AllCopyingWillStopAndCopiedPositionsWillBeClosedWhenYourEquityDropsTo_2_InThisCaseYouWillBeRisking_3,
                    $"10{NoBreakSpaceAndThreeZeroes}",
                    $"9{NoBreakSpaceAndThreeZeroes}",
                    $"9{NoBreakSpaceAndThreeZeroes}",
                    $"1{NoBreakSpaceAndThreeZeroes}");
        }
    }
}
