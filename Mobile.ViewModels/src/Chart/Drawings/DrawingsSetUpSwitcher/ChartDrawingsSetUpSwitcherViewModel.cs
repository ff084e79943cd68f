/*
 * Dialog where the user chooses between drawing shapes point by point and placing drawings at a
 * default shape and size. The choice is a thread-safe bool that starts as true. The two choice
 * commands set it and refresh the calculated description text. Submit writes the choice into the
 * ManualDrawingPlacement chart option, marks the dialog as shown so ShowIfNeeded skips it, and
 * closes the dialog.
 */
using Core.Binding.Core;
using Core.Container.Attributes;

using Mobile.Domain.Chart;
using Mobile.Domain.Chart.Settings;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Navigation;

using System;
using System.Threading.Tasks;
namespace Mobile.ViewModels.Chart.Drawings.DrawingsSetUpSwitcher;

[Export(InstanceKind.Transient, typeof(IChartDrawingsSetUpSwitcherViewModel))]
public class ChartDrawingsSetUpSwitcherViewModel : ViewModel, IChartDrawingsSetUpSwitcherViewModel, ISimpleDialogViewModel, IDialogViewModel, INavigatableViewModel, IViewModel, System.ComponentModel.INotifyPropertyChanged, ITitleProvider, Mobile.ViewModels.Services.Analytic.IAnalyticIdProvider, System.IDisposable
{
    private readonly ICalculatedField<string> _descriptionText;

    private readonly IMobileThreadSafeField<bool> _isDrawingShapeSelected;

    /// <summary>
    /// Set by the first submit so that later submits return at once without writing settings or
    /// closing again.
    /// </summary>
    private bool _closed;

    public string Title => MobileStrings.Select;

    public string AnalyticScreenId => "ChartDrawingSetUpSwitcherDialog";

    public string DescriptionText => _descriptionText.Value;

    public bool IsDrawingShapeSelected
    {
        get
        {
            return _isDrawingShapeSelected.Get();
        }
        private set
        {
            _isDrawingShapeSelected.Set(value, "IsDrawingShapeSelected");
        }
    }

    public IMobileCommand DrawingShapeCommand { get; }

    public IMobileCommand DefaultShapeCommand { get; }

    /// <summary>
    /// Always null.
    /// </summary>
    public IAsyncMobileRelayCommand CancelCommand => null;

    public IAsyncMobileRelayCommand SubmitCommand { get; }

    public ChartDrawingsSetUpSwitcherViewModel(IMobileRelayCommandFactory mobileRelayCommandFactory, IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory, IChartSettingsPersistenceService chartSettingsPersistenceService, IChartDrawingsSetUpSwitcherPersistenceService chartDrawingsSetUpSwitcherPersistenceService, INavigationService navigationService)
    {
        // The point-by-point choice is selected by default.
        _isDrawingShapeSelected = MobileThreadSafeFields.CreateMutable<bool>(this, true);
        // The text is chosen from IsDrawingShapeSelected. The commands call Refresh after changing
        // the selection so the text follows it.
        _descriptionText = CalculatedFields.CreateCalculatedField(this, "DescriptionText", () => IsDrawingShapeSelected ? MobileStrings.PointByPointDrawingsSetUpToDesiredShape : MobileStrings.DrawingsDefaultShapeAndSizeAppearOnTheChart);
        DrawingShapeCommand = mobileRelayCommandFactory.Create(delegate
        {
            IsDrawingShapeSelected = true;
            _descriptionText.Refresh();
        }, null, true);
        DefaultShapeCommand = mobileRelayCommandFactory.Create(delegate
        {
            IsDrawingShapeSelected = false;
            _descriptionText.Refresh();
        }, null, true);
        SubmitCommand = asyncMobileRelayCommandFactory.Create(delegate
        {
            // Guards against a second execution, for example a repeated tap while closing.
            if (_closed)
            {
                return Task.CompletedTask;
            }

            _closed = true;
            if (IsDrawingShapeSelected)
            {
                // Only the ManualDrawingPlacement bit is set or cleared; other chart options are
                // kept.
                chartSettingsPersistenceService.Options |= Mobile.Domain.Chart.ChartOption.ManualDrawingPlacement;
            }
            else
            {
                chartSettingsPersistenceService.Options &= ~Mobile.Domain.Chart.ChartOption.ManualDrawingPlacement;
            }

            // Once this is true, the dialog service no longer pushes the dialog.
            chartDrawingsSetUpSwitcherPersistenceService.IsShown = true;
            // Closing comes last, after the settings and the shown flag are stored.
            navigationService.TryDisposeAndClose(this);
            return Task.CompletedTask;
        }, null, true);
    }

    public void Dispose()
    {
        DrawingShapeCommand.Dispose();
        DefaultShapeCommand.Dispose();
        SubmitCommand.Dispose();
        _isDrawingShapeSelected.Dispose();
    }
}
