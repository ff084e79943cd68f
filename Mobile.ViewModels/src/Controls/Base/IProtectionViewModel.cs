/*
 * Disposable protection state: an on/off flag and a settable value in pips.
 */
using System;

namespace Mobile.ViewModels.Controls.Base
{
    public interface IProtectionViewModel : IDisposable
    {
        bool IsEnabled { get; set; }
        decimal PipsValue { get; set; }
    }
}
