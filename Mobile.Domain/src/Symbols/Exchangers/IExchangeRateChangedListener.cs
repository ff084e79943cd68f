/*
 * A listener that receives the exchanger whose rate has just changed.
 */
namespace Mobile.Domain.Symbols.Exchangers
{
    public interface IExchangeRateChangedListener
    {
        void OnExchangeRateChanged(IAssetExchanger exchanger);
    }
}
