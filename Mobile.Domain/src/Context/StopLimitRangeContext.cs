/*
 * Holds a decimal range and raises ValueChanged only on a real change. Reset sets the range to
 * zero through the same setter.
 */
using System;
using Core.Tools.Extensions;

namespace Mobile.Domain.Context
{
    public sealed class StopLimitRangeContext : IStopLimitRangeContext
    {
        private decimal _value;

        public event Action ValueChanged;

        public decimal Value
        {
            get => _value;
            set
            {
                if (_value == value)
                {
                    return;
                }

                _value = value;
                ValueChanged.Raise();
            }
        }

        /// <summary>Back to no range.</summary>
        public void Reset()
        {
            // Goes through the setter, so ValueChanged fires only if the value was not already
            // zero.
            Value = 0m;
        }
    }
}
