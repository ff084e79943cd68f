/*
 * Drop-target row for the indicator list. The collection view model shows it only while rows are
 * being moved, and dropping an indicator onto it moves that indicator into a new group. Its
 * visibility is a thread-safe field that starts false.
 */
using Core.Container.Attributes;
using JetBrains.Annotations;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    [UsedImplicitly]
    [Export(kind: InstanceKind.InstancePerCall, contractTypes: typeof(ICreateNewIndicatorGroupViewModel))]
    public class CreateNewIndicatorGroupViewModel : ViewModel, ICreateNewIndicatorGroupViewModel
    {
        private readonly IMobileThreadSafeField<bool> _isVisible;

        public CreateNewIndicatorGroupViewModel()
        {
            _isVisible = MobileThreadSafeFields.CreateMutable(this, false);
        }

        /// <summary>
        /// Both sort orders are int.MaxValue, so the collection's parent-then-own comparison always
        /// places this row after every group and indicator.
        /// </summary>
        public int SortOrder => int.MaxValue;

        public bool IsVisible
        {
            get => _isVisible.Get();
            set => _isVisible.Set(value, nameof(IsVisible));
        }

        public int ParentSortOrder => int.MaxValue;

        public void Dispose()
        {
            _isVisible.Dispose();
        }
    }
}
