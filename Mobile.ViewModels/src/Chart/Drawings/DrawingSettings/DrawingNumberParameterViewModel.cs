/*
 * Keeps a numeric parameter in step with a drawing. The base class gets the validator, step size,
 * optional bounds and initial value. Each SettingsChanged event reads the drawing's value into
 * base.Value, and Dispose unsubscribes before disposing the base.
 */
using System;

using Mobile.Domain.Drawings;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings;

public class DrawingNumberParameterViewModel<T> : NumberParameterViewModel<T> where T : struct
{
    private readonly IMainThreadDrawing _drawing;

    private readonly Func<T> _getValue;

    /// <summary>
    /// getValue runs once inside the base constructor call, before _getValue is assigned.
    /// </summary>
    public DrawingNumberParameterViewModel(MobileValidatorBase<INumberParameterViewModel<T>> modelValidator, IValidationAdapterFactory validationAdapterFactory, string title, IMainThreadDrawing drawing, Func<T> getValue, Action<T> setValue, T stepSize, T? minValue = null, T? maxValue = null)
        : base(modelValidator, validationAdapterFactory, getValue(), title, setValue, stepSize, minValue, maxValue)
    {
        _drawing = drawing;
        _getValue = getValue;
        _drawing.SettingsChanged += OnDrawingSettingsChanged;
    }

    /// <summary>
    /// Overwrites the shown value with the drawing's current one.
    /// </summary>
    private void OnDrawingSettingsChanged(IMainThreadDrawing drawing)
    {
        base.Value = _getValue();
    }

    public override void Dispose()
    {
        _drawing.SettingsChanged -= OnDrawingSettingsChanged;
        base.Dispose();
    }
}
