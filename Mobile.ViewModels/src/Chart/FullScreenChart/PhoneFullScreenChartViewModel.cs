/*
 * Extends the shared full-screen chart view model with two phone-specific pieces: a back command
 * that asks the navigation service to dispose and close this instance, and registration with the
 * position registrator when the chart was opened for a position. InitializeAsync runs the base
 * initialization first and then, only if a position id was passed, stores that id and registers
 * the instance under it. Dispose reverses this with the same id and instance, then disposes the
 * back command and finally the base. The stored id is the only state that links the two calls.
 */
using System;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Tasks;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Connection;
using Mobile.Domain.Context;
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Levels;
using Mobile.ViewModels.Chart.FullScreenChart.Alerts;
using Mobile.ViewModels.Chart.Symbol;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.ActionBar;
using Mobile.ViewModels.Services.Navigation;
using Mobile.ViewModels.Services.Navigation.BackStack;
using Core.Container;

namespace Mobile.ViewModels.Chart.FullScreenChart
{
    [Export(InstanceKind.Instance, "Chart", typeof(IPhoneFullScreenChartViewModel))]
    public sealed class PhoneFullScreenChartViewModel : FullScreenChartViewModelBase, IPhoneFullScreenChartViewModel
    {
        /// <summary>
        /// Receives the same (position id, view model) pair twice: in Add from InitializeAsync and
        /// in Remove from Dispose.
        /// </summary>
        private readonly IFullScreenViewModelForOnePositionRegistrator _fullScreenViewModelForOnePositionRegistrator;

        /// <summary>
        /// Stays null when no position id was passed or InitializeAsync has not yet reached
        /// registration; Dispose uses null to mean nothing was registered.
        /// </summary>
        private long? _positionId;

        /// <summary>
        /// Forwards every dependency to the base except the navigation service, the command factory
        /// and the registrator, which only this class uses.
        /// </summary>
        public PhoneFullScreenChartViewModel(
            IChartJsonContext chartJsonContext,
            ISymbolContext symbolContext,
            IChartViewModelFactory chartViewModelFactory,
            IChartToolsPanelViewModelFactory chartToolsPanelViewModelFactory,
            IChartSheetViewModelFactory chartSheetViewModelFactory,
            IFactory<IThreadSafeChartContext, IChartJsonContext, IThreadSafeChartContextPersistenceBehavior>
                threadSafeChartContextPersistenceBehaviorFactory,
            IFactory<IThreadSafeChartContext, IThreadSafeChartContextSelectedPriceScrollableItemBehavior>
                threadSafeChartContextSelectedTradeBehaviorFactory,
            IConnectionStatusTypeValueSource connectionStatusTypeValueSource,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            INavigationService navigationService,
            ITaskSchedulersProvider taskSchedulersProvider,
            IMobileRelayCommandFactory mobileRelayCommandFactory,
            IThreadSafeChartContextFactory threadSafeChartContextFactory,
            Domain.Chart.Settings.IChartSettingsPersistenceService chartSettingsPersistenceService,
            IFullScreenChartSymbolSetter fullScreenChartSymbolSetter,
            IFactory<IThreadSafeChartContext, IChartAlertsPanelViewModel> chartAlertsPanelViewModelFactory, IFullScreenViewModelForOnePositionRegistrator fullScreenViewModelForOnePositionRegistrator,
            IFactory<IMainThreadDrawingRepository, ILastEditedLevelsObserver> lastEditedLevelsObserverFactory,
            IFactory<IMainThreadDrawingRepository, ILastEditedDrawingParametersMonitor>
                lastEditedDrawingParametersMonitorFactory)
            : base(chartJsonContext,
                symbolContext,
                chartViewModelFactory,
                chartToolsPanelViewModelFactory,
                chartSheetViewModelFactory,
                threadSafeChartContextPersistenceBehaviorFactory,
                threadSafeChartContextSelectedTradeBehaviorFactory,
                connectionStatusTypeValueSource,
                serverConnectionStatusProvider,
                taskSchedulersProvider,
                threadSafeChartContextFactory,
                chartSettingsPersistenceService,
                fullScreenChartSymbolSetter,
                chartAlertsPanelViewModelFactory,
                lastEditedLevelsObserverFactory,
                lastEditedDrawingParametersMonitorFactory)
        {
            _fullScreenViewModelForOnePositionRegistrator = fullScreenViewModelForOnePositionRegistrator;
            // The command passes this instance, so closing the screen also disposes it, and the
            // registration is removed through Dispose.
            BackCommand = mobileRelayCommandFactory.Create(() =>
            {
                navigationService.TryDisposeAndClose(this);
            }, null, true);
        }

        #region BackCommand

        public IMobileCommand BackCommand { get; }

        #endregion
        
        public override async Task InitializeAsync(FullScreenChartViewModelParameters parameter)
        {
            // The base runs first; if it throws, no registration happens, _positionId stays null
            // and Dispose skips Remove.
            await base.InitializeAsync(parameter);
            
            // A chart opened without a position is never registered.
            if (parameter.PositionId == null)
                return;

            // The id is stored before Add so that Dispose can find the key later.
            _positionId = parameter.PositionId;
            _fullScreenViewModelForOnePositionRegistrator.Add(_positionId.Value, this);
        }

        public override void Dispose()
        {
            // Remove runs only when an id was stored, so a view model that was never registered is
            // never removed.
            if (_positionId != null)
                _fullScreenViewModelForOnePositionRegistrator.Remove(_positionId.Value, this);
            
            ((IDisposable)BackCommand).Dispose();
            // Base disposal runs last, after the registration and the command are released.
            base.Dispose();
        }
    }
}
