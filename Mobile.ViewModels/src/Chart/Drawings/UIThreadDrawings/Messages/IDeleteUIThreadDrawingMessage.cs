namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages
{
    /// <summary>
    /// Сообщение об удалении рисунка
    /// </summary>
    public interface IDeleteUIThreadDrawingMessage
    {
        /// <summary>
        /// Only the id is carried, so the receiver has to look the drawing up itself.
        /// </summary>
        string DrawingId { get; }
    }
}
