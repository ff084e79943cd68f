/*
 * Implements IStrategyProviderRoiService, which declares no members, so the class has none either.
 */
namespace Mobile.Domain.Copy.StrategyProviders.Roi
{
    public class StrategyProviderRoiService : IStrategyProviderRoiService
    {
    }
}
