/*
 * Implements IProtectionProfitService without declaring any members of its own.
 */
namespace Mobile.Domain.Protection.ProtectionProfit
{
    public class ProtectionProfitService : IProtectionProfitService
    {
    }
}
