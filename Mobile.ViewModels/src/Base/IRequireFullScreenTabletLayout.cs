/*
 * Member-less marker interface, independent of INavigatableViewModel; it has no members.
 */
namespace Mobile.ViewModels.Base
{
    public interface IRequireFullScreenTabletLayout
    {
    }
}
