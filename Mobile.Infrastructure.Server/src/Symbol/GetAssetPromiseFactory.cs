/*
 * Declares GetAssetPromiseFactory as an IGetAssetPromiseFactory that defines no members of its
 * own.
 */
namespace Mobile.Infrastructure.Server.Symbol
{
    public class GetAssetPromiseFactory : IGetAssetPromiseFactory
    {
    }
}
