/*
 * Keeps a color parameter in step with a drawing. The base class takes the initial color from
 * getValue and writes changes through setValue. Each SettingsChanged event from the drawing reads
 * the color again into base.Argb, and Dispose unsubscribes before disposing the base.
 */
using Core.Binding.Core;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.System;

using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Commands;

using System;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings;

public class DrawingColorParameterViewModel : Mobile.ViewModels.Chart.Settings.Parameters.ColorParameterViewModel, IDrawingColorParameterViewModel, Mobile.ViewModels.Chart.Settings.Parameters.INamedParameterViewModel, Mobile.ViewModels.Chart.Settings.Parameters.IParameterViewModel, Mobile.ViewModels.Base.IViewModel, System.ComponentModel.INotifyPropertyChanged, System.IDisposable
{
    private readonly IMainThreadDrawing _drawing;

    private readonly Func<Argb> _getValue;

    /// <summary>
    /// Executing this command only writes an info entry to a logger named after this class.
    /// </summary>
    public IMobileCommand ShowColorPickerCommand { get; } = new MobileRelayCommand(delegate
    {
        LoggerFactory.GetClassLogger("DrawingColorParameterViewModel").Info("Will show color picker");
    });


    /// <summary>
    /// getValue is called here, during base construction, before _getValue is stored.
    /// </summary>
    public DrawingColorParameterViewModel(Func<Argb> getValue, Action<Argb> setValue, string name, IMainThreadDrawing drawing)
        : base(name, getValue(), setValue)
    {
        _getValue = getValue;
        _drawing = drawing;
        _drawing.SettingsChanged += OnDrawingSettingsChanged;
    }

    /// <summary>
    /// Replaces the shown color with the drawing's current one, so edits made elsewhere appear
    /// here.
    /// </summary>
    private void OnDrawingSettingsChanged(IMainThreadDrawing obj)
    {
        base.Argb = _getValue();
    }

    public override void Dispose()
    {
        _drawing.SettingsChanged -= OnDrawingSettingsChanged;
        base.Dispose();
    }
}
