/*
 * Disposable source exposing, as a boolean, whether the soft keyboard is visible.
 */
using System;

namespace Mobile.ViewModels.ValueSources
{
    public interface ISoftKeyboardIsVisibleValueSource : IDisposable
    {
        bool Value { get; }
    }
}
