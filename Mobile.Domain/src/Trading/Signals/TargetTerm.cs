/*
 * Time horizon of a signal target: short or medium.
 */
using System;

namespace Mobile.Domain.Trading.Signals
{
    public enum TargetTerm
    {
        Short,
        Medium,
    }
}
