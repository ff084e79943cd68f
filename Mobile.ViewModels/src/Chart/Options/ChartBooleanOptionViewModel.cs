/*
 * Two-way binding between one ChartOption flag and the persisted chart options bit set. The
 * selection starts from the stored bits; setting IsSelected goes through the selection field,
 * whose change callback OnChanged sets or clears the bit in the persistence service, while
 * OptionsUpdated from the service pushes outside changes back into IsSelected. Dispose must be
 * called to drop the OptionsUpdated subscription.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.Domain.Chart.Settings;
using Mobile.ViewModels.Chart.Settings;
using IChartSettingsPersistenceService = Mobile.Domain.Chart.Settings.IChartSettingsPersistenceService;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Options
{
    [Export(InstanceKind.Private, "Chart", typeof(IChartBooleanOptionViewModel))]
    public class ChartBooleanOptionViewModel : ViewModel, IChartBooleanOptionViewModel
    {
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
        private readonly IMobileThreadSafeField<bool> _isSelectedField;

        public ChartBooleanOptionViewModel(
            ChartOption chartOption,
            IChartSettingsPersistenceService chartSettingsPersistenceService)
        {
            ChartOption = chartOption;
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _chartSettingsPersistenceService.OptionsUpdated += OnOptionsUpdated;

            // Casting the persisted options to this layer's ChartOption relies on both enums
            // sharing the same bit values.
            _isSelectedField = MobileThreadSafeFields.CreateMutable(
                this, ((ChartOption)_chartSettingsPersistenceService.Options).HasBitFlag(ChartOption), OnChanged);
            ClickCommand = new MobileRelayCommand(() => IsSelected = !IsSelected);
        }

        public ChartOption ChartOption { get; }

        public bool IsDisabled { get; set; }

        public IMobileCommand ClickCommand { get; }

        public string Name => ChartOption.ToDisplayName();

        public bool IsSelected
        {
            get => _isSelectedField.Get();
            set => _isSelectedField.Set(value);
        }

        private void OnOptionsUpdated()
        {
            bool isSelected = ((ChartOption)_chartSettingsPersistenceService.Options).HasBitFlag(ChartOption);

            // Skipping equal values keeps the echo of this view model's own write from setting the
            // field again.
            if (isSelected == IsSelected)
            {
                return;
            }

            IsSelected = isSelected;
        }

        private void OnChanged(bool latestValue)
        {
            if (latestValue)
            {
                // Example: with Options Ask|Grid (5) and this option Bid (2), selecting gives 7;
                // deselecting Grid from 7 gives 7 & ~4 = 3.
                _chartSettingsPersistenceService.Options |= (Mobile.Domain.Chart.ChartOption)ChartOption;
            }
            else
            {
                _chartSettingsPersistenceService.Options &= ~(Mobile.Domain.Chart.ChartOption)ChartOption;
            }

            // The property change is raised here, after the persisted bits have been updated.
            RaisePropertyChanged(nameof(IsSelected));
        }

        public virtual void Dispose()
        {
            _chartSettingsPersistenceService.OptionsUpdated -= OnOptionsUpdated;
            _isSelectedField.Dispose();
        }
    }
}
