/*
 * Builds a long-tap recognizer for the given view.
 */
namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ILongTapGestureRecognizerFactory
    {
        ILongTapGestureRecognizer Create(IView view);
    }
}
