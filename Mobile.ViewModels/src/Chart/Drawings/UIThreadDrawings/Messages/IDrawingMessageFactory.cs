using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.MessageStrategies;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages
{
    /// <summary>
    /// Фабрика сообщений для рисунков
    /// </summary>
    public interface IDrawingMessageFactory
    {
        /// <summary>
        /// Сообщение о создании рисунка
        /// </summary>
        /// <param name="drawing"></param>
        /// <returns></returns>
        ICreateDrawingMessage NewCreateDrawingMessage(Mobile.Domain.Drawings.IMainThreadDrawing drawing);

        /// <summary>
        /// Сообщение о обновлении рисунка
        /// </summary>
        /// <param name="drawing"></param>
        IUpdateUIThreadDrawingSettingsMessage NewUpdateUiThreadDrawingSettingsMessage(Mobile.Domain.Drawings.IMainThreadDrawing drawing);

        /// <summary>
        /// Selected-shape messages are concrete classes rather than interfaces, so they have no
        /// per-type variants.
        /// </summary>
        UpdateUiThreadDrawingSelectedShapeMessage NewUpdateUiThreadDrawingSelectedShapeMessage(Domain.Drawings.IMainThreadDrawing mainThreadDrawing);

        UpdateMainThreadDrawingSelectedShapeMessage NewUpdateMainThreadSelectedShapeMessage(IUIThreadDrawing uiThreadDrawing);

        /// <summary>
        /// Сообщение об обновлении точек рисунка
        /// </summary>
        /// <param name="mainThreadDrawing"></param>
        /// <returns></returns>
        IUpdateUIThreadDrawingPointsMessage NewUpdateDrawingPointsMessage(IMainThreadDrawing mainThreadDrawing);


        /// <summary>
        /// Сообщение об удалении рисунка
        /// </summary>
        /// <param name="drawing"></param>
        /// <returns></returns>
        IDeleteUIThreadDrawingMessage NewDeleteDrawingMessage(IMainThreadDrawing drawing);

        /// <summary>
        /// Counterpart of NewUpdateDrawingPointsMessage, going the other way from a UI-thread
        /// drawing to the worker-thread one.
        /// </summary>
        IUpdateMainThreadDrawingPointsMessage NewUpdateMainThreadDrawingPointsMessage(IUIThreadDrawing drawing);
    }
}
