/*
 * Lets the user edit a drawing's nullable date-time parameter, shown in the user's time zone while
 * the drawing reads and writes UTC through the supplied delegates. The value lives in a
 * thread-safe field that starts from getValue converted to user time, and the field's change
 * callback converts it back to UTC for setValue. Date and TimeOfDay read and rewrite parts of that
 * one stored value. The drawing's point-update events reload the value when points move, and
 * Dispose unsubscribes from them and disposes the field.
 */
using System;

using Mobile.Domain.Drawings;
using Mobile.Domain.Time;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings;

public class DateTimeParameterViewModel : Mobile.ViewModels.Base.ViewModel, INamedParameterViewModel, IParameterViewModel, Mobile.ViewModels.Base.IViewModel, System.ComponentModel.INotifyPropertyChanged, System.IDisposable
{
    private readonly IMainThreadDrawing _drawing;

    private readonly Func<DateTime?> _getValue;

    private readonly Action<DateTime?> _setValue;

    private readonly IUserTimeService _userTimeService;

    private readonly IMobileThreadSafeField<DateTime?> _value;

    public DateTime? Value
    {
        get
        {
            return _value.Get();
        }
        set
        {
            _value.Set(value, "Value");
        }
    }

    /// <summary>
    /// The getter drops the time part. The setter keeps the stored time of day, so a value at 14:30
    /// moved to another date stays at 14:30. With nothing stored, the given value is stored as it
    /// is, time part included. Null clears the whole value.
    /// </summary>
    public DateTime? Date
    {
        get
        {
            DateTime? v = _value.Get();
            if (!v.HasValue)
            {
                return null;
            }

            return v.GetValueOrDefault().Date;
        }
        set
        {
            if (!value.HasValue)
            {
                _value.Set(null, "Date");
                return;
            }

            DateTime? v = _value.Get();
            if (v.HasValue)
            {
                _value.Set(value.Value.Date + v.Value.TimeOfDay, "Date");
            }
            else
            {
                _value.Set(value, "Date");
            }
        }
    }

    /// <summary>
    /// The setter keeps the stored date and replaces only the time. Null clears the whole value,
    /// not just the time.
    /// </summary>
    public TimeSpan? TimeOfDay
    {
        get
        {
            DateTime? v = _value.Get();
            if (!v.HasValue)
            {
                return null;
            }

            return v.GetValueOrDefault().TimeOfDay;
        }
        set
        {
            if (!value.HasValue)
            {
                _value.Set(null, "TimeOfDay");
                return;
            }

            DateTime? v = _value.Get();
            if (v.HasValue)
            {
                _value.Set(v.Value.Date + value, "TimeOfDay");
                return;
            }

            // With no stored value, the date comes from the device's local clock rather than from
            // the user time service.
            _value.Set(DateTime.Now.Date + value, "TimeOfDay");
        }
    }

    /// <summary>
    /// True only when a setValue delegate was supplied; without one, OnValueChanged writes nothing
    /// back.
    /// </summary>
    public bool Editable { get; }

    public string Name { get; }

    public DateTimeParameterViewModel(string title, IMainThreadDrawing drawing, Func<DateTime?> getValue, Action<DateTime?> setValue, IUserTimeService userTimeService)
    {
        _drawing = drawing;
        _getValue = getValue;
        _setValue = setValue;
        _userTimeService = userTimeService;
        Editable = _setValue != null;
        Name = title;
        // OnValueChanged is the field's change callback.
        _value = MobileThreadSafeFields.CreateMutable(this, GetValueInUserTime(), OnValueChanged);
        // Points can be updated from either thread, so both events are handled.
        _drawing.PointsUpdatedFromUiThread += OnPointsChanged;
        _drawing.PointsUpdatedFromMainThread += OnPointsChanged;
    }

    /// <summary>
    /// Date and TimeOfDay are derived from the same field, which only reports "Value", so they are
    /// raised here by hand.
    /// </summary>
    private void OnPointsChanged(IMainThreadDrawing drawing)
    {
        Value = GetValueInUserTime();
        RaisePropertyChanged("Date");
        RaisePropertyChanged("TimeOfDay");
    }

    /// <summary>
    /// A null from getValue stays null; any other value is converted from UTC to user time.
    /// </summary>
    private DateTime? GetValueInUserTime()
    {
        var value = _getValue();
        return value.HasValue ? _userTimeService.UtcToUserTime(value.Value) : (DateTime?)null;
    }

    private void OnValueChanged(DateTime? latestValue)
    {
        if (_setValue == null)
        {
            return;
        }

        // The inverse of GetValueInUserTime, so the drawing always receives UTC.
        DateTime? value = latestValue.HasValue ? _userTimeService.UserTimeToUtc(latestValue.Value) : (DateTime?)null;
        _setValue(value);
    }

    public void Dispose()
    {
        _drawing.PointsUpdatedFromUiThread -= OnPointsChanged;
        _drawing.PointsUpdatedFromMainThread -= OnPointsChanged;
        _value.Dispose();
    }
}
