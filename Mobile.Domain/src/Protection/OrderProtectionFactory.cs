/*
 * Implements IOrderProtectionFactory without declaring any members of its own.
 */
namespace Mobile.Domain.Protection
{
    public class OrderProtectionFactory : IOrderProtectionFactory
    {
    }
}
