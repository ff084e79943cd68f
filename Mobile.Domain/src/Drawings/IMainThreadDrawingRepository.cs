/*
 * Holds the drawings as repository items. It adds, duplicates, removes and creates drawings from
 * prototypes, deletes prototypes, and is disposable. Duplicating a drawing or creating one from a
 * prototype takes a drawing id, not the drawing.
 */
using Mobile.Domain.Repositories.Collections;
using System;

namespace Mobile.Domain.Drawings
{
    public interface IMainThreadDrawingRepository : IDisposable
    {
        IRepositoryItems<IMainThreadDrawing> Items { get; }

        void AddDrawing(string symbolName, DrawingType drawingType, bool addedFromChart);

        void DuplicateDrawing(string originalDrawingId);

        void CreateDrawingFromPrototype(string prototypeDrawingId);

        void Remove(IMainThreadDrawing drawing);

        void DeleteDrawingPrototypes();
    }
}
