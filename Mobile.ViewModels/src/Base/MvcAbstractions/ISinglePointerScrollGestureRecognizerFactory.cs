/*
 * Creates scroll recognizers for a view, with a second method for a throttled variant.
 */
namespace Mobile.ViewModels.Base.MvcAbstractions
{
    public interface ISinglePointerScrollGestureRecognizerFactory
    {
        ISinglePointerScrollGestureRecognizer Create(IView view);

        ISinglePointerScrollGestureRecognizer CreateWithThrottling(IView view);
    }
}
