/*
 * Holds a mutable order size together with a fixed size group and a runtime id generated at
 * construction, and raises ValueChanged only when an assignment actually changes the size.
 */
using System;
using Mobile.Domain.Context;
using Mobile.Domain.Sizes;
using Core.Tools.Extensions;
using Core.Tools.Instrumentation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders
{
    public sealed class SizeContext: ISizeContext
    {
        private Size _size;

        public SizeContext(Size size, DefaultOrderSizeGroup group)
        {
            Group = group;
            _size = size;

            RuntimeId = RuntimeIdProvider.GenerateId();
        }

        public DefaultOrderSizeGroup Group { get; }

        public long RuntimeId { get; }

        public Size Value
        {
            get => _size;

            set
            {
                // Uses static Equals, so a null on either side compares without throwing, and
                // assigning an equal size again raises nothing.
                if(Equals(_size, value))
                {
                    return;
                }

                _size = value;
                ValueChanged.Raise();
            }
        }

        public event Action ValueChanged;
    }
}
