/*
 * Boolean chart option shown as an item in the full-screen chart options sheet, with a disabled
 * state that blocks toggling. The item inherits selection and persistence from
 * ChartBooleanOptionViewModel, while its own click command flips IsSelected only when IsDisabled
 * is false. The factory creates one item per ChartOption and hands each the shared persistence
 * service and command factory.
 */
using Core.Binding.Core;
using Core.Container.Attributes;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Options;
using Mobile.Domain.Chart.Settings;
using Mobile.ViewModels.Chart.Settings;
using IChartSettingsPersistenceService = Mobile.Domain.Chart.Settings.IChartSettingsPersistenceService;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Instrumentation.Threading;

// ReSharper disable RedundantArgumentDefaultValue

namespace Mobile.ViewModels.Chart.FullScreenChart.Sheet
{
    public sealed class ChartOptionsSheetItemViewModel : ChartBooleanOptionViewModel, IChartOptionSheetItemViewModel
    {
        private readonly IMobileThreadSafeField<bool> _disabled;

        public ChartOptionsSheetItemViewModel(
            ChartOption chartOption,
            IChartSettingsPersistenceService chartSettingsPersistenceService,
            IMobileRelayCommandFactory mobileRelayCommandFactory) : base(
            chartOption,
            chartSettingsPersistenceService)
        {
            // Items start enabled; this thread-safe field holds the flag that the command's
            // can-execute check reads.
            _disabled = MobileThreadSafeFields.CreateMutable<bool>(this, false);

            ClickCommand = mobileRelayCommandFactory.Create(
                () => IsSelected = !IsSelected,
                () => !IsDisabled);
        }

        public IMobileCommand ClickCommand { get; }

        public bool IsDisabled
        {
            get => _disabled.Get();
            set
            {
                _disabled.Set(value);
                // Raising CanExecuteChanged makes bound controls re-query the command, so a newly
                // disabled item stops accepting clicks.
                ClickCommand.RaiseCanExecuteChanged();
            }
        }

        public override void Dispose()
        {
            // The command and the field are released before base.Dispose, which drops the options
            // subscription and the selection field.
            ClickCommand.Dispose();
            _disabled.Dispose();

            base.Dispose();
        }
    }

    [Export(InstanceKind.Instance, typeof(IOptionsSheetItemViewModelFactory))]
    public sealed class OptionsSheetItemViewModelFactory : IOptionsSheetItemViewModelFactory
    {
        private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
        private readonly IMobileRelayCommandFactory _mobileRelayCommandFactory;

        public OptionsSheetItemViewModelFactory(
            IChartSettingsPersistenceService chartSettingsPersistenceService,
            IMobileRelayCommandFactory mobileRelayCommandFactory)
        {
            _chartSettingsPersistenceService = chartSettingsPersistenceService;
            _mobileRelayCommandFactory = mobileRelayCommandFactory;
        }

        /// <summary>
        /// Each call returns a new item that stays subscribed to option updates until its caller
        /// disposes it.
        /// </summary>
        public IChartOptionSheetItemViewModel Create(ChartOption chartOption)
        {
            return new ChartOptionsSheetItemViewModel(
                chartOption,
                _chartSettingsPersistenceService,
                _mobileRelayCommandFactory);
        }
    }
}
