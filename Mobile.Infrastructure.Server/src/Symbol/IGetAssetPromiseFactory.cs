/*
 * Declares IGetAssetPromiseFactory, which defines no members.
 */
namespace Mobile.Infrastructure.Server.Symbol
{
    public interface IGetAssetPromiseFactory
    {
    }
}
