/*
 * Single shared factory that creates crosshair panel controllers. It holds the tap and scroll
 * gesture-recognizer factories from the container and passes the same two instances to every
 * controller, together with the per-panel arguments given to Create. Each call returns a new
 * controller, which its caller must dispose to detach its subscriptions.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Tool;

using Mobile.ViewModels.Base.MvcAbstractions;

namespace Mobile.ViewModels.Chart.Controllers
{
    [Export(InstanceKind.SingleInstance, "Chart", typeof(ICrosshairPanelControllerFactory))]
    public class CrosshairPanelControllerFactory : ICrosshairPanelControllerFactory
    {
        private readonly ISingleTapGestureRecognizerFactory _singleTapGestureRecognizerFactory;
        private readonly ISinglePointerScrollGestureRecognizerFactory _singlePointerScrollGestureRecognizerFactory;

        public CrosshairPanelControllerFactory(
            ISingleTapGestureRecognizerFactory singleTapGestureRecognizerFactory,
            ISinglePointerScrollGestureRecognizerFactory singlePointerScrollGestureRecognizerFactory)
        {
            _singleTapGestureRecognizerFactory = singleTapGestureRecognizerFactory;
            _singlePointerScrollGestureRecognizerFactory = singlePointerScrollGestureRecognizerFactory;
        }

        /// <summary>
        /// Every call returns a new controller that subscribes to the tool view model and data
        /// manager immediately.
        /// </summary>
        public ICrosshairPanelController Create(
            bool centerOnActivated,
            IPanelContext panelContext,
            ICrosshairToolPanelViewModel toolPanelViewModel,
            IViewWithSize gridArea)
        {
            return new CrosshairPanelController(
                centerOnActivated, panelContext, toolPanelViewModel, gridArea, _singleTapGestureRecognizerFactory, _singlePointerScrollGestureRecognizerFactory);
        }
    }
}
