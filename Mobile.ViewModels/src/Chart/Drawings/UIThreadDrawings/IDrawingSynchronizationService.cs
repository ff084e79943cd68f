/*
 * A marker interface for a drawing synchronization service that must be disposed.
 */
using System;

namespace Mobile.ViewModels.Chart.Drawings.UIThreadDrawings
{
    public interface IDrawingSynchronizationService : IDisposable
    {
    }
}
