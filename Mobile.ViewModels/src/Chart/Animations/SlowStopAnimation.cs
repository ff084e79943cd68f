/*
 * Eases progress cubically, starting fast and flattening toward 1: progress 0.5 yields 0.875.
 */
using System;

namespace Mobile.ViewModels.Chart.Animations
{
    public class SlowStopAnimation : ValueAnimation
    {
        protected override double AdjustProgress(double progress)
        {
            return Math.Pow(progress - 1, 3) + 1;
        }
    }
}
