/*
 * Adds no members to IBlockingThreadMarshaller; it differs from it only as a separate type.
 */
namespace Core.Tools.Threading
{
    public interface IBlockingUIThreadMarshaller : IBlockingThreadMarshaller
    {
    }
}
