/*
 * Disposable repository that exposes rendering model items and has an asynchronous Initialize
 * returning a Task.
 */
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using System;
using System.Threading.Tasks;

namespace Mobile.ViewModels.Chart.Drawings {

    public interface IUIThreadRenderingModelRepository : IDisposable {
        IRepositoryItems<IRenderingModel> Items { get; }

        Task Initialize();
    }
}
