/*
 * Holds a Bounds value for chart view models and raises a property-changed notification only when
 * a newly assigned value differs from the stored one. Dispose does nothing unless a subclass
 * overrides it.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Geometry;

namespace Mobile.ViewModels.Chart


{
    public abstract class BoundsViewModelBase : ViewModel, IBoundsViewModel
    {
        private Bounds _bounds;

        public Bounds Bounds
        {
            get => _bounds;
            set
            {
                if (Bounds.Equals(_bounds, value))
                {
                    return;
                }

                _bounds = value;

                RaisePropertyChanged(nameof(Bounds));
            }
        }

        public virtual void Dispose()
        {
        }
    }
}
