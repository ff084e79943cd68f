/*
 * Describes a request to create a drawing: its id, its type, and whether it is a prototype.
 */
namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages
{
    public interface ICreateDrawingMessage
    {
        string DrawingId { get; }

        Mobile.Domain.Drawings.UIThreadDrawingType DrawingType { get; }

        bool IsPrototype { get; }
    }
}
