/*
 * Builds a single-tap recognizer for the given view.
 */
namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ISingleTapGestureRecognizerFactory
    {
        ISingleTapGestureRecognizer Create(IView view);
    }
}
