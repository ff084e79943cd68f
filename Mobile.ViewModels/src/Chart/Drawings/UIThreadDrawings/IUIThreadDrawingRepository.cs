/*
 * Disposable UI-thread drawing store whose items are exposed as IRepositoryItems and which takes
 * create, settings, points, selected-shape and delete messages; UpdateSelectedShape takes the
 * concrete UpdateUiThreadDrawingSelectedShapeMessage, while the other methods take interfaces.
 */
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages;
using System;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IUIThreadDrawingRepository : IDisposable
    {
        IRepositoryItems<IUIThreadDrawing> Items { get; }

        void Create(ICreateDrawingMessage message);

        void UpdateSettings(IUpdateUIThreadDrawingSettingsMessage updateUIThreadDrawingSettingsMessage);

        void UpdatePoints(IUpdateUIThreadDrawingPointsMessage updateUIThreadDrawingPointsMessage);

        void UpdateSelectedShape(UpdateUiThreadDrawingSelectedShapeMessage updateUIThreadDrawingPointsMessage);

        void Delete(IDeleteUIThreadDrawingMessage message);
    }
}
