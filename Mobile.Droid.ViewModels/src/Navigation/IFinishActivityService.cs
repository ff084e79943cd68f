/*
 * Service with a single operation: finishing the last activity.
 */
namespace Mobile.Droid.ViewModels.Navigation
{
    public interface IFinishActivityService
    {
        void FinishLastActivity();
    }
}
