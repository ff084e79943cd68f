/*
 * Empty view abstraction with no members, so any type can implement it.
 */
namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface IView
    {
    }
}
