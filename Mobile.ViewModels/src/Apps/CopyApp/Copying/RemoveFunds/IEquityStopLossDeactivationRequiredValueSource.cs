using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.RemoveFunds
{
    /// <summary>
    /// True while the amount being removed would require the follower's equity stop loss to be
    /// turned off; null until it is known.
    /// </summary>
    public interface IEquityStopLossDeactivationRequiredValueSource : IValueSource<bool?>
    {
    }
}
