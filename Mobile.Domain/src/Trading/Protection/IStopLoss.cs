/*
 * Stop-loss settings: trigger method, trailing flag and guaranteed flag.
 */
using System;

namespace Mobile.Domain.Trading.Protection
{
    public interface IStopLoss
    {
        OrderTriggerMethod TriggerMethod { get; }

        bool IsTrailing { get; }

        bool IsGuaranteed { get; }
    }
}
