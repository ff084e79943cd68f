/*
 * Returns the range error for a take profit value given in pips.
 */
namespace Mobile.ViewModels.Validation.Protection
{
    public interface ITakeProfitPipsRangeValidator
    {
        string GetErrorFor(decimal pipsValue);
    }
}
