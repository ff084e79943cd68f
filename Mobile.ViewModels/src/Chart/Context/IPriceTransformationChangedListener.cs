/*
 * Listener delivered through IPanelContext.PriceTransformationChangedEvent when a panel's
 * YTransformation changes.
 */
namespace Mobile.ViewModels.Chart.Context
{
    public interface IPriceTransformationChangedListener
    {
        void OnYTransformationChanged();
    }
}
