/*
 * Outcome of creating an exchanger: the success flag goes to PromiseResult, and the exchanger is
 * kept alongside it.
 */
using Mobile.Domain.Promises;

namespace Mobile.Domain.Symbols.Exchangers
{
    public sealed class CreateExchangerResult : PromiseResult
    {
        public CreateExchangerResult(bool succeed, IAssetExchanger assetExchanger)
            : base(succeed)
        {
            AssetExchanger = assetExchanger;
        }

        public IAssetExchanger AssetExchanger { get; }
    }
}
