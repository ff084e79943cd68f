/*
 * Returns the range error for a stop loss value given in pips.
 */
namespace Mobile.ViewModels.Validation.Protection
{
    public interface IStopLossPipsRangeValidator
    {
        string GetErrorFor(decimal pipsValue);
    }
}
