/*
 * Marker interface giving the deposit digits eager source its own injectable type.
 */
namespace Mobile.Domain.ValueSources
{
    public interface IDepositAssetDigitsEagerValueSource : IEagerValueSource<int>
    {
    }
}
