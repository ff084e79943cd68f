/*
 * Disposable boolean source telling whether guaranteed stop loss is allowed.
 */
namespace Mobile.ViewModels.Controls.Protection.StopLoss
{
    public interface IIsGuaranteedStopLossAllowedValueSource : Mobile.Domain.ValueSources.IValueSource<bool>, System.IDisposable
    {
    }
}
