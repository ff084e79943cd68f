/*
 * Navigatable view model, taking a DrawingCollectionViewModelParameter, that exposes drawings
 * through an expandable collection adapter, together with an optional scroll index and an
 * emptiness flag.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Repositories.Collections;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Drawings.UIThreadDrawings;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Chart.Drawings {
    public interface IDrawingCollectionViewModel : INavigatableViewModelWithParameter<DrawingCollectionViewModelParameter> {
        IExpandableCollectionAdapter DrawingCollection { get; }
        /// <summary>
        /// Nullable; null means there is no index to scroll to.
        /// </summary>
        int? IndexToScroll { get; }
        bool IsEmpty { get; }
    }
}
