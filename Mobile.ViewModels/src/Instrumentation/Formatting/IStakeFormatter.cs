/*
 * Formats a stake amount, optionally including the deposit asset's display name.
 */
namespace Mobile.ViewModels.Instrumentation.Formatting
{
    public interface IStakeFormatter
    {
        string Format(decimal stake, string depositAssetDisplayName, bool includeAssetName);
    }
}
