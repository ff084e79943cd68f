/*
 * Disposable slider with a settable value, its two bounds, and a reset.
 */
using System;

namespace Mobile.ViewModels.Controls.Slider
{
    public interface ISliderViewModel : IDisposable
    {
        decimal MinValue { get; }
        decimal MaxValue { get; }
        void Reset();
        decimal Value { get; set; }
    }
}
