/*
 * Member-less marker interface; types carry it only by implementing it.
 */
namespace Mobile.ViewModels.Base
{
    public interface IHidesActionBar
    {
    }
}
