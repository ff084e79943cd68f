/*
 * Formats a stake with digit grouping and at most two decimals in the current culture, optionally
 * followed by the deposit asset's name.
 */
using System.Globalization;

namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public class StakeFormatter : IStakeFormatter
    {
        public string Format(decimal stake, string depositAssetDisplayName, bool includeAssetName)
        {
            // "#,0.##" rounds to two places and drops trailing zeros. In an en-US culture,
            // 1234.567 gives "1,234.57" and 5.10 gives "5.1".
            var text = stake.ToString("#,0.##", CultureInfo.CurrentCulture);
            // The name is appended only when asked for and not empty, so no trailing space is
            // left.
            return includeAssetName && !string.IsNullOrEmpty(depositAssetDisplayName) ? text + " " + depositAssetDisplayName : text;
        }
    }
}
