/*
 * Create request with ids, start and end points, prototype flag, and a DrawingType chosen by the
 * sender.
 */
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings.Messages.Beam
{
    public sealed record CreateBeamMessage(string DrawingId, string OriginalDrawingId, IPoint StartPoint, IPoint EndPoint, UIThreadDrawingType DrawingType, bool IsPrototype) : ICreateDrawingMessage;
}
