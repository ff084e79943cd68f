/*
 * Builds a touch recognizer for the given view.
 */
namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ITouchGestureRecognizerFactory
    {
        ITouchGestureRecognizer Create(IView view);
    }
}
