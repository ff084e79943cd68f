/*
 * Carries only the id of the drawing to remove; the UI-thread repository's Delete removes the item
 * stored under that key.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages
{
    public class DeleteUIThreadDrawingMessage : IDeleteUIThreadDrawingMessage
    {
        public DeleteUIThreadDrawingMessage(string drawingId)
        {
            DrawingId = drawingId;
        }

        public string DrawingId { get; }
    }
}
