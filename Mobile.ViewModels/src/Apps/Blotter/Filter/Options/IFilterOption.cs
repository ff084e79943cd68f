/*
 * A disposable filter option with a title and a settable bool value, each with its own change
 * event.
 */
using System;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
    public interface IFilterOption : IDisposable
    {
        string Title { get; }
        bool Value { get; set; }

        event Action TitleChanged;
        event Action ValueChanged;
    }
}
