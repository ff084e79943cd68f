/*
 * Acts as a single shared event hub. NotifyDrawingMoved raises DrawingModified with the sending
 * controller and its rendering model, and the null-conditional call means nothing happens when
 * there are no subscribers.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    [Export(typeof(IUIThreadDrawingSynchronizationService), InstanceKind.SingleInstance)]
    public sealed class UIThreadDrawingSynchronizationService : IUIThreadDrawingSynchronizationService
    {
        public event Action<IDrawingsController, IRenderingModel>? DrawingModified;

        public void NotifyDrawingMoved(IDrawingsController sender, IRenderingModel renderingModel)
            => DrawingModified?.Raise(sender, renderingModel);
    }
}
